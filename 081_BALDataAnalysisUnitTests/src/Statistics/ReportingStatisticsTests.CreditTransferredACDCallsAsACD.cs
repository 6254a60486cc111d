/*
 * These NUnit tests drive the reporting statistics engine by injecting raw call-record lines in
 * time order, then checking agent states and per-interval agent counters. Each test first sets
 * testInterval and calls UpdateParserDate. It then builds its configuration with one of the
 * BuildCommonConfiguration helpers, which link employees, agents, extensions, groups and queues,
 * call m_stats.Load, and bind the fixture fields to the identifiers the records use. Records then
 * arrive inline or from text files through InjectRecords. Fields such as agent1, queue1, yf and
 * m_stats are shared by the tests and helpers, so the call order inside each test matters.
 */
using System;
using System.IO;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.Configuration;
using jaltaRen.Framework.ContactCenterManagement;
using NUnit.Framework;
using jaltaRen.Framework.Common;
using AgentState = jaltaRen.BAL.DataAnalysis.AgentStates;
using AgentAvailableState = jaltaRen.BAL.DataAnalysis.AgentAvailableState;


namespace BAL.DataAnalysis.UnitTests.Statistics
{
    partial class ReportingStatisticsTests : ReportingStatisticsTestBase
    {
        #region R58704
        #region CreditTransferredACDCallsAsACDForAllTransferredSegments
        /// <summary>
        /// Replays a transfer and recall of an ACD call between agents with
        /// CreditTransferredACDCallsAsACDForAllTransferredSegments turned off, then checks how each
        /// agent's interval is credited. The expected values are the contract: agent1 keeps one
        /// internal ACD call and one transfer out, while agent2's part is counted as a
        /// transferred-in internal non-ACD call.
        /// </summary>
        [Test]
        public void CreditTransferredACDCallsAsACDForAllTransferredSegmentsSetFalse()
        {
            // Both the expected AgentInterval objects and the GetCreateAgentInterval lookups below
            // use this value as their interval key, so it has to match the period the injected
            // records fall into.
            testInterval = new DateTime(2018, 6, 22, 10, 30, 0);
            // Must follow the testInterval assignment; calling it first would leave the parser on
            // the date from a previous test.
            UpdateParserDate();

            // Configuration 3 binds agents 2000 to 2002, extensions 1000 to 1002 and queue P200 to
            // the identifiers used in the records below. Only agent1 and agent2 are placed in
            // agentGroup1, which serves queue1.
            BuildCommonConfiguration3();

            //CreditTransferredACDCallsAsACDForAllTransferredSegments set to false
            var settingsChange = new TestSMSettings();
            // Turning the setting off is what makes agent2's segment expected as non-ACD further
            // down; setting it to true would change that expectation.
            settingsChange.SetCreditTransferredACDCallsAsACDForAllTransferredSegments(false);
            // Installed before any record is injected, so every record below is processed under
            // the replaced settings.
            StatisticGlobal.TestReplace(settingsChange);

            //--------------------------------------------
            //This is a RS issue -4134 / PR-18847
            InjectRecord("30R10100020180622");
            // The records are handed over one by one in the order written; their relative order is
            // part of the scenario, and reordering them changes the agent states and counters
            // asserted below.
            InjectRecord("--d101226P400   400    10.47.45.25 system          Query Queue Request");
            InjectRecord("--e101226P400   400    Remove_Path_DND Remove_Path_DND Query Queue");

            //CSS generates congested log on EQ P200
            //CSS generates in queue log on EQ P200 as the 2001 is handling an ACD call  
            InjectRecord("--y103058|73|1|50|1000-|219552260|3015|270|6|0|");
            // These non-CSS lines are injected between the CSS lines in the same stream, so their
            // position relative to the surrounding records also matters.
            InjectRecord("15A1031151000   2000   00");
            InjectRecord("17K10311530000000100000000000");
            InjectRecord("18Q1031154000000010000");
            //CSS generates 1st of first answer on EQ P200
            //CSS generates MWI status on port - its supported but not implemented in ndb/statistics
            InjectRecord("--y103114|76|2|52|2000-|0|3033|5|13|1|300||1|");
            // This record and the one at the end of the group are not separated by assertions; the
            // first checkpoint comes only after all of the opening records have arrived.
            InjectRecord("--y103129|78|1|50|1001-|219324364|3015|270|6|0|");
            InjectRecord("43A1031391001   2001   00");

            //CSS generates 1st of first extn answer on EQ P200
            InjectRecord("--y103134|81|2|52|2001-|0|3033|5|13|0||0|");
            InjectRecord("--y103151|83|1|50|1002-|219350404|3015|270|6|0|");

            // Checkpoint before the transfer sequence starts: both agents must still be in AuxWork
            // and LoggedOff. A failure here points at the opening records or the configuration
            // rather than at the transfer logic.
            AssertAgentState(agent1, AgentState.AuxWork, AgentAvailableState.LoggedOff, "Agent 1");
            AssertAgentState(agent2, AgentState.AuxWork, AgentAvailableState.LoggedOff, "Agent 2");

            // Queue1 is expected to report exactly one idle member and none logged out at this
            // point, even though both agents are logged off in agent state.
            Assert.AreEqual(1, queue1.QueueNow.Idle.Count, "Queue1 Idle");
            Assert.AreEqual(0, queue1.QueueNow.LoggedOut.Count, "Queue1 LoggedOut");


            //--------------------------------------------
            //primary generates ring alert 
            InjectRecord("--y103203|84|1|50|1002-|219350404|3008|158|7|200|7FFA54DC950704013926||||");

            //Agent Login on 2001 dual network to show cre before CrossPath event
            InjectRecord("71T103206P400   2000   00");

            //cid=10047202506884677;dIP=10.47.45.22;dPort=222012;sIP=10.47.45.23;sPort=222004;cis=4000;cds=4000;cdeid=4000;cdp=4000;cdep=4000;adp=4000;adep=4000;sIP=10.47.45.23;sPort=222004
            //crossPathId=7FFA54DC950704013926
            //Cross Array Port Primary conn not null - 4000
            //CSS generates secondary connects to CWCNP
            InjectRecord("--y103203|85|4|50|4000-|219339244|3030|357|10|201|0|7|9204|1002|1002|4000||200|7|9204|||||0|7FFA54DC950704013926|||");

            //Transfer on dual proxy
            //CSS sends 1002 Ring alert, adds empty/active connects to CNP 4000 and sends answer alert to 1002 on EQ P200
            InjectRecord("--y103203|86|1|49|1000-|219552260|3010|385|10|201|7|9204|1002|1002|4000||200|7|9204|4000|4000|4000||0|7|9204|300|300|4000||0|4000|7FFA54DC950704013926|||7|9204|4000|4000|4000||0|");

            //Connection update - EMPTY ADDED EVENT
            //4000 0 remote connects: 1002
            //2001:4000 remote connects: 4000
            //Connect Flags Timer Table Entry (type : ATTENDED) - aTxID: 300 
            InjectRecord("--y103203|87|4|53|4000-|219339244|3030|293|6|201|0|7|9204|300|300|||0|7|9204|1000|2000 2000|||201|7FFA54DC950704013926|||");



            //Answer alert for 4000 (4000 remote connects: 2001)- remains 2001 with active connect - GetCreateRemoteConnects(4000) and CallSegments 
            //Transfer Recall (type : CW RECALL) - transmit with aTxID: 300 aCredited: true - ctrl connect 200.
            //account blanked
            InjectRecord("--y103203|88|1|49|1002-|219350404|3003|32|1|200|7|9204|4000|4000|4000||201|7|9204|||4000||0|7FFA54DC950704013926|||");

            // Another pair of non-CSS lines placed in the middle of the transfer; moving them
            // relative to the surrounding CSS records would alter the sequence the statistics see.
            InjectRecord("75G103210P400   2000   00");
            InjectRecord("76I1032101002          00");



            //Inbound process - CSS sends 1002 Call reference alert and answer
            //"1000 964331"
            InjectRecord("--y103209|89|1|49|1000-|219552260|3005|78|2|201|7|9204|1002|1002|4000||200|7|9204|1000|2000 2000|4000||0|7FFA54DC950704013926|||");
            // This record and the one before it carry the same cross-path key, so the two are
            // processed as parts of the same call flow.
            InjectRecord("--y103209|90|1|49|1002-|219350404|3005|73|2|200|7|9204|1000|2000 2000|4000||201|7|9204|1000|2000 2000|4000||201|7FFA54DC950704013926|||");
            InjectRecord("82N1032141000   2000   00");


            //Transfer Agent presses softkey to update Transfer Recall type from CW-RECALL to ACC
            InjectRecord("--y103211|91|1|50|1002-|219350404|3007|133|5|200|7FFA54DC950704013926|||1000|");


            //CSS sends 1002 Refer Release and leaves 4000 atxid:300  
            //Connect Flags Timer Table Entry (type : ATTENDED TRANSFER) - aTxID: 300

            InjectRecord("--y103211|92|1|50|1000-|219552260|3008|150|7|201|7FFA54DC9507040139D1|7FFA54DC950704013926||1002|");


            // Agent 2002 receives recall from timer expiration (9204):
            //2002 Call reference alert and answer datafill 
            //"2002 968960"
            //"1001 965138"
            InjectRecord("--y103218|93|1|49|1001-|219324364|3010|197|10|202|7|9204|1000|2000 2000|2001||201|7|9204|||2001||0|7|9204|||||0|2001|7FFA54DC9507040139D1|||7|9204|||2001||0|");
            // This record refers to both the newer key and the earlier key at once, which links
            // the recall segment to the original call.
            InjectRecord("--y103218|94|1|49|1000-|219552260|3003|32|1|201|7|9204|1001|2001 2001|2001||202|7|9204|||2001||0|7FFA54DC9507040139D1|7FFA54DC950704013926||");
            InjectRecord("94J1032261000   2000   000");

            //4000 Call Reference Alert and answer to 1002
            //"1002 966127"

            //Transfer recall to acc rings again (after calling party hangup for 4000 - 1002 hangs up here.)
            //Connect Flags Timer Table Entry (type : ACC RECALL) - aTxID: 300
            InjectRecord("--y103218|95|1|49|1002-|219350404|3003|56|1|200|7|9204|1001|2001 2001|4000||202|7|9204|1000|2000 2000|4000||0|7FFA54DC950704013ABA|7FFA54DC950704013926||");

            //Answer alert to 2002 for 2002:4000 remote connect and sends Answer alert to 4000 as active
            //Connect Flags Timer Table Entry (type : ACC RECALL) - aTxID: 300 aCredited: true
            InjectRecord("--y103218|96|1|49|1001-|219324364|3010|217|10|202|7|9204|1002|1002|4000||200|7|9204|1000|2000 2000|4000||0|7|9204|||||0|4000|7FFA54DC950704013ABA|7FFA54DC9507040139D1||7|9204|1000|2000 2000|4000||0|");

            //CSS sends 2002 recall from transferred ACD alert
            //"obj ext.obj obj obj call_key obj_type ntwcd code"
            //"1002;AGENT ;AGENT;AGENT;7FFA54DC950704013926;BTN;|9204||1000 ;0 "
            InjectRecord("--y103218|97|1|50|1000-|219552260|3012|238|6|201|0|7FFA54DC950704013ABA|7FFA54DC950704013926|7FFA54DC9507040139D1|");


            //Agent 2001 Logout EQ
            InjectRecord("99G103229P400   2001   00");

            //Agent 2002 Answers (Available call)
            InjectRecord("--y103228|98|1|49|1001-|219324364|3005|78|2|202|7|9204|1002|1002|4000||200|7|9204|1001|2001 2001|4000||0|7FFA54DC950704013ABA|||");
            // The answer records for agent 2002 come in pairs, one per extension side, just like
            // the earlier alert and answer pairs.
            InjectRecord("--y103228|99|1|49|1002-|219350404|3005|73|2|200|7|9204|1001|2001 2001|4000||202|7|9204|1001|2001 2001|4000||202|7FFA54DC950704013ABA|||");

            InjectRecord("04J1032331001   2001   000"); //Agent 2002 Logs In
            InjectRecord("05J1032331002          002");

            //----CSS sends a Release to 2002 and 1002.
            InjectRecord("--y103228|01|1|49|1001-|219324364|3001|10|6|202|0|7FFA54DC950704013ABA|||");
            // Releases both sides of the recalled call before the SMDR records below are injected;
            // the interval checks come only after those SMDR records.
            InjectRecord("--y103228|02|1|49|1002-|219350404|3001|5|6|200|0|7FFA54DC950704013ABA|||");

            //1002 Whisper Consult Ringing     abandon
            InjectSmdrRecord(" 06/22 10:32:10  0000:00:18 1002    0004 P400 300 300              I 2000           X 2001                 000                                                                                                 ", "1");
            //1002 Whisper Consult (Caller Abandon)
            InjectSmdrRecord(" 06/22 10:32:29  0000:00:07 1002    0008                           I 2001                                  000                                                                                                 ", "1");

            // Expected agent1 totals for the interval. ACDDuration 18 and ACDTimeToAns 4 line up
            // with the 0000:00:18 and 0004 fields of the first SMDR record. InternalACDCount
            // equals ACDCount, so the single ACD call is counted as internal, and TransOutCount 1
            // records that agent1 handed the call on.
            var expectedInterval = new AgentInterval(agent1, testInterval) 
                                        { 
                                            ACDCount = 1, 
                                            ACDCountWithAccountCode = 0, 
                                            ACDDuration = 18, 
                                            ACDTimeToAns = 4, 
                                            AbandonCount = 0, 
                                            ConfCount = 0, 
                                            ExternalACDCount = 0, 
                                            ExternalACDDuration = 0, 
                                            ExternalNonACDCount = 0, 
                                            ExternalNonACDDuration = 0, 
                                            ExternalOutCount = 0, 
                                            ExternalOutDuration = 0, 
                                            InboundAccountCodesCount = 0, 
                                            InternalACDCount = 1, 
                                            InternalACDDuration = 18, 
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


            // Looked up with the same testInterval that keyed expectedInterval, so both objects
            // describe the same period.
            var realAgentInterval = agent1.AgentByPeriod.GetCreateAgentInterval(testInterval);


            // Compares the expected and actual intervals field by field; the label names the agent
            // in any failure message.
            AssertVoiceAgentInterval(expectedInterval, realAgentInterval,
                   "Agent 1");

            //----------
            var agent2ExpectedInterval = new AgentInterval(agent2, testInterval)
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
                                                    InternalNonACDDuration = 7, 
                                                    InternalOutCount = 0, 
                                                    InternalOutDuration = 0, 
                                                    NonACDCount = 1, 
                                                    NonACDDuration = 7, 
                                                    OutCount = 0, 
                                                    OutDuration = 0, 
                                                    OutboundAccountCodesCount = 0, 
                                                    RequeueCount = 0, 
                                                    ShortOutCount = 0, 
                                                    TotalTTAbd = 0, 
                                                    TransInCount = 1, 
                                                    TransOutCount = 0

                                                };


            // Agent2's expected totals, 7 seconds of internal non-ACD time and one transfer in,
            // line up with the 0000:00:07 field of the second SMDR record. Its ACD fields stay at
            // zero because the credit setting is off.
            var realAgent2Interval = agent2.AgentByPeriod.GetCreateAgentInterval(testInterval);
            AssertVoiceAgentInterval(agent2ExpectedInterval, realAgent2Interval,
                                     "Agent 2");
        }
        #endregion CreditTransferredACDCallsAsACDForAllTransferredSegments
        #endregion R58704

        /// <summary>
        /// Test for Recall of transferred ACD call while agent is in Work time.
        /// 
        /// </summary>
        [Test]
        public void RecallOfTransfferedACDCallWhileAgentInWorkTimer()
        {
            /*
05/03/2019 11:19 Outbound Work Timer	(1002001 ) Caller 21102 from 4000 3000 3000
05/03/2019 11:26	Transfer - Ringing at AgentID 21102 from 1002 1000 2100
05/03/2019 11:26 IAIN            	(4000001 ) Caller 1234567 from 1002 3000 2100
05/03/2019 11:26 Transfer - Recall

05/03/2019 11:26 Interrupt Expired (4000001 ) Caller 1234567 from 1002 3000 2100
05/03/2019 11:26 Transfer Recall NL

05/03/2019 11:26 Recall at Active ID 21102 from 1234567 1002 4000

05/03/2019 11:26 Recall-Busy	        (2100001 ) Caller 21101 from 4000 4000 2100
05/03/2019 11:26 WORK TIME	        (2100001 ) Caller 21101 from 4000 4000 2100

05/03/2019 11:27 WORK TIME EXPIRES
            */
            testInterval = new DateTime(2017, 10, 25, 15, 15, 0);
            // The interval here is a different period from the one in the first test; each test
            // sets its own before building the configuration.
            UpdateParserDate(); // Pick up test date/time changes

            // Configuration 4 uses queue P400 and extensions 2013 to 2015. It also removes
            // agent2's presence from queue1 and agentGroup1 before any record arrives.
            BuildCommonConfiguration4();


            //--------------------------------------------
            //Agent 2 Login
            InjectRecords(@".\Statistics\CallRecords\Recall-WorkTimer" + Path.DirectorySeparatorChar + "AgentLogin");
            // Each record file is injected into the same statistics state, so every checkpoint
            // tests the state reached after all earlier files. A wrong result in one file
            // therefore also shifts the later checkpoints.
            Helper.AssertAgentState(agent2, AgentState.AuxWork, AgentAvailableState.LoggedOff, "Agent 2");

            //Outbound Work Timer	(1002001 ) Caller 21102 from 4000 3000 3000
            InjectRecords(@".\Statistics\CallRecords\Recall-WorkTimer" + Path.DirectorySeparatorChar + "AgentOnACD");
            // After the ACD call file, agent2 is expected to be ringing and busy.
            Helper.AssertAgentState(agent2, AgentState.Ringing, AgentAvailableState.Busy, "Agent 2");

            //Transfer - Ringing at AgentID 21102 from 1002 1000 2100
            InjectRecords(@".\Statistics\CallRecords\Recall-WorkTimer" + Path.DirectorySeparatorChar + "AgentTransferAndWorkTimer");
            // After the transfer with the work timer, agent2 is expected in Aux and NotAvailable.
            Helper.AssertAgentState(agent2, AgentState.Aux, AgentAvailableState.NotAvailable, "Agent 2");

            //Agent on Non-ACD call
            InjectRecords(@".\Statistics\CallRecords\Recall-WorkTimer" + Path.DirectorySeparatorChar + "AgentOnNonACD"); // Non-ACD call...
            // A non-ACD call moves agent2 to OnInternal and OnNonAcdCall.
            Helper.AssertAgentState(agent2, AgentState.OnInternal, AgentAvailableState.OnNonAcdCall, "Agent 2");

            //Agent IDLE
            InjectRecords(@".\Statistics\CallRecords\Recall-WorkTimer" + Path.DirectorySeparatorChar + "AgentIdle");
            // After the idle file, agent2 is back in AuxWork and LoggedOff, the same as right
            // after login; the busy test below ends differently.
            Helper.AssertAgentState(agent2, AgentState.AuxWork, AgentAvailableState.LoggedOff, "Agent 2");
        }


        /// <summary>
        /// Test for Recall of transferred ACD call while agent is Busy.
        /// </summary>
        [Test]
        public void RecallOfTransfferedACDCallWhileAgentInBusy()
        {
            /*
                    11/26 11:30 Ringing at AgentId 2100
                    11/26 11:31 ACD Call at Agent 2100 from 1234567 3000 2100
                    11/26 11:32	Transfer Initiated 
                    11/26 11:32	Transfer Queued Again 3000:2700 by AGENTOVERFLOW
                    11/26 11:35	Agent Goes Busy
                    11/26 11:35	Agent Get Non Acd Call from 1001 at Agent 2100
                    11/26 11:36 Agent Wait State 
                    11/26 11:37 Recall from 1234567 2000 4000
             */

            testInterval = new DateTime(2017, 10, 25, 15, 15, 0);
            // Same interval and configuration as the work-timer test, so the two recall tests
            // differ only in the record files they inject.
            UpdateParserDate(); // Pick up test date/time changes


            // The same presence removal for agent2 applies here as in the work-timer test.
            BuildCommonConfiguration4();

            //--------------------------------------------
            //Agent 2 Login
            InjectRecords(@".\Statistics\CallRecords\Recall-Busy" + Path.DirectorySeparatorChar + "AgentLogin");
            // The record files come from the Recall-Busy folder. InjectRecords adds the .txt
            // extension and opens the path relative to the working directory.
            Helper.AssertAgentState(agent2, AgentState.AuxWork, AgentAvailableState.LoggedOff, "Agent 2");

            //Ringing at AgentId 2100
            //ACD Call at Agent 2100 from 1234567 3000 2100
            InjectRecords(@".\Statistics\CallRecords\Recall-Busy" + Path.DirectorySeparatorChar + "AgentOnACD");
            // Same state as after the ACD file in the work-timer test: ringing and busy.
            Helper.AssertAgentState(agent2, AgentState.Ringing, AgentAvailableState.Busy, "Agent 2");

            //Transfer
            InjectRecords(@".\Statistics\CallRecords\Recall-Busy" + Path.DirectorySeparatorChar + "AgentTransferAndBusy");
            // Unlike the work-timer case, which ends in Aux, the transfer-and-busy file leaves
            // agent2 in MKB and NotAvailable.
            Helper.AssertAgentState(agent2, AgentState.MKB, AgentAvailableState.NotAvailable, "Agent 2");


            //Agent on Non-ACD call
            InjectRecords(@".\Statistics\CallRecords\Recall-Busy" + Path.DirectorySeparatorChar + "AgentOnNonACD"); // Non-ACD call...
            // A non-ACD call moves agent2 to OnInternal and OnNonAcdCall, as in the work-timer
            // test.
            Helper.AssertAgentState(agent2, AgentState.OnInternal, AgentAvailableState.OnNonAcdCall, "Agent 2");

            //Agent IDLE
            InjectRecords(@".\Statistics\CallRecords\Recall-Busy" + Path.DirectorySeparatorChar + "AgentIdle");
            // After the idle file, agent2 returns to MKB and NotAvailable rather than to logged
            // off; this is the state reached after the transfer.
            Helper.AssertAgentState(agent2, AgentState.MKB, AgentAvailableState.NotAvailable, "Agent 2");
        }






        #region local methods

        /// <summary>
        /// Builds two agents in one group serving queue P100, with a trunk and one DNIS. It is the
        /// only helper here that also installs a real-time ConversationTracker on m_stats.
        /// </summary>
        private void BuildCommonConfiguration()
        {
            // In every helper, all yf links to Global.YoursiteDS are made before m_stats.Load is
            // called.
            yf.AddAgentToEmployee(Global.YoursiteDS, employee1.PKey, agent1.PKey);
            yf.AddExtensionToEmployee(Global.YoursiteDS, employee1.PKey, extn1.PKey);

            yf.AddAgentToEmployee(Global.YoursiteDS, employee2.PKey, agent2.PKey);
            yf.AddExtensionToEmployee(Global.YoursiteDS, employee2.PKey, extn2.PKey);

            yf.AddAgentToAgentGroup(Global.YoursiteDS, agent1.PKey, agentGroup1.PKey);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agent2.PKey, agentGroup1.PKey);

            // add queue assignments
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup1.PKey, queue1.PKey, 1);
            // Loads the statistics after the links are in place; the tracker below is built on the
            // loaded instance.
            m_stats.Load();

            // Assigned after Load and constructed with m_stats itself, so the tracker works
            // against the same statistics object the tests inject into.
            m_stats.CallTracking = new ConversationTracker(m_stats) {Realtime = true};

            // The Use*As helpers take the fixture fields by ref, so they can replace the field
            // itself. Each one binds a fixture to the identifier that incoming records use.
            UseNodeAs(ref mediaServer1, "10.47.45.25");
            UseTrunkAs(ref trunk1, "1111");
            UseEmployeeAs(ref employee1, "0");
            UseEmployeeAs(ref employee2, "1");
            UseExtensionAs(ref extn1, "1100");
            UseExtensionAs(ref extn2, "1101");
            UseAgentAs(ref agent1, "2100");
            UseAgentAs(ref agent2, "2101");
            UseAgentGroupAs(ref agentGroup1, "110", "110");
            UseQueueAs(ref queue1, "P100", "3100");
            // The DNIS identifier 3100 is the same value as queue1's second identifier.
            UseDnisAs(ref dnis1, "3100", "3100");
        }

        /// <summary>
        /// Builds three agents, each in its own group, with each group serving its own queue. It
        /// also adds four DNIS entries and one port. Unlike the first helper, it installs no
        /// tracker.
        /// </summary>
        private void BuildCommonConfiguration2()
        {
            yf.AddAgentToEmployee(Global.YoursiteDS, employee1.PKey, agent1.PKey);
            yf.AddAgentToEmployee(Global.YoursiteDS, employee2.PKey, agent2.PKey);
            yf.AddAgentToEmployee(Global.YoursiteDS, employee3.PKey, agent3.PKey);
            yf.AddExtensionToEmployee(Global.YoursiteDS, employee1.PKey, extn1.PKey);
            yf.AddExtensionToEmployee(Global.YoursiteDS, employee2.PKey, extn2.PKey);
            yf.AddExtensionToEmployee(Global.YoursiteDS, employee3.PKey, extn3.PKey);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agent1.PKey, agentGroup1.PKey);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agent2.PKey, agentGroup2.PKey);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agent3.PKey, agentGroup3.PKey);

            // add queue assignments
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup1.PKey, queue1.PKey, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup2.PKey, queue2.PKey, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup3.PKey, queue3.PKey, 1);
            // The three group-to-queue links are one to one, so an agent here is present only in
            // its own queue.
            m_stats.Load();

         
            UseNodeAs(ref mediaServer1, "10.47.45.25");
            UseTrunkAs(ref trunk1, "1111");
            UseEmployeeAs(ref employee1, "0");
            UseEmployeeAs(ref employee2, "1");
            UseEmployeeAs(ref employee3, "2");
            UseExtensionAs(ref extn1, "1100");
            UseExtensionAs(ref extn2, "1101");
            UseExtensionAs(ref extn3, "1102");
            UseAgentAs(ref agent1, "2100");
            UseAgentAs(ref agent2, "2101");
            UseAgentAs(ref agent3, "2102");
            UseAgentGroupAs(ref agentGroup1, "110", "110");
            UseAgentGroupAs(ref agentGroup2, "111", "111");
            UseAgentGroupAs(ref agentGroup3, "112", "112");
            UseQueueAs(ref queue1, "P100", "3100");
            UseQueueAs(ref queue2, "P101", "3101");
            UseQueueAs(ref queue3, "P102", "3102");
            // DNIS 4100 and port 4100 share the same identifier.
            UseDnisAs(ref dnis1, "4100", "4100");
            UseDnisAs(ref dnis2, "3100", "3100");
            UseDnisAs(ref dnis3, "3101", "3101");
            UseDnisAs(ref dnis4, "3102", "3102");
            UsePortAs(ref port1, "4100");
        }

        /// <summary>
        /// Used by the first test. Agent3 gets an employee and an extension but no group, so it is
        /// not tied to queue1.
        /// </summary>
        private void BuildCommonConfiguration3()
        {
            yf.AddAgentToEmployee(Global.YoursiteDS, employee1.PKey, agent1.PKey);
            yf.AddAgentToEmployee(Global.YoursiteDS, employee2.PKey, agent2.PKey);
            yf.AddAgentToEmployee(Global.YoursiteDS, employee3.PKey, agent3.PKey);
            yf.AddExtensionToEmployee(Global.YoursiteDS, employee1.PKey, extn1.PKey);
            yf.AddExtensionToEmployee(Global.YoursiteDS, employee2.PKey, extn2.PKey);
            yf.AddExtensionToEmployee(Global.YoursiteDS, employee3.PKey, extn3.PKey);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agent1.PKey, agentGroup1.PKey);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agent2.PKey, agentGroup1.PKey);

            // add queue assignments
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup1.PKey, queue1.PKey, 1);
            // Load follows the two group links and the single queue link; agentGroup2 and
            // agentGroup3 play no part here.
            m_stats.Load();

            UseNodeAs(ref mediaServer1, "10.47.45.25");
            // The employee identifiers are the same values as the agent identifiers bound a few
            // lines below.
            UseEmployeeAs(ref employee1, "2000");
            UseEmployeeAs(ref employee2, "2001");
            UseEmployeeAs(ref employee3, "2002");
            UseExtensionAs(ref extn1, "1000");
            UseExtensionAs(ref extn2, "1001");
            UseExtensionAs(ref extn3, "1002");
            UseAgentAs(ref agent1, "2000");
            UseAgentAs(ref agent2, "2001");
            UseAgentAs(ref agent3, "2002");
            UseAgentGroupAs(ref agentGroup1, "300", "300");
            // Queue P200 is the queue that the first test's records and comments refer to.
            UseQueueAs(ref queue1, "P200", "2700");
        }

        /// <summary>
        /// Like configuration 3, but with extensions 2013 to 2015, group 200 and queue P400. It
        /// ends by clearing agent2's presence.
        /// </summary>
        private void BuildCommonConfiguration4()
        {
            yf.AddAgentToEmployee(Global.YoursiteDS, employee1.PKey, agent1.PKey);
            yf.AddAgentToEmployee(Global.YoursiteDS, employee2.PKey, agent2.PKey);
            yf.AddAgentToEmployee(Global.YoursiteDS, employee3.PKey, agent3.PKey);
            yf.AddExtensionToEmployee(Global.YoursiteDS, employee1.PKey, extn1.PKey);
            yf.AddExtensionToEmployee(Global.YoursiteDS, employee2.PKey, extn2.PKey);
            yf.AddExtensionToEmployee(Global.YoursiteDS, employee3.PKey, extn3.PKey);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agent1.PKey, agentGroup1.PKey);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agent2.PKey, agentGroup1.PKey);

            // add queue assignments
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup1.PKey, queue1.PKey, 1);
            // Loaded before the Use*As bindings, like the other helpers.
            m_stats.Load();

            UseNodeAs(ref mediaServer1, "10.47.45.25");
            UseEmployeeAs(ref employee1, "2000");
            UseEmployeeAs(ref employee2, "2001");
            UseEmployeeAs(ref employee3, "2002");
            UseExtensionAs(ref extn1, "2013");
            UseExtensionAs(ref extn2, "2014");
            UseExtensionAs(ref extn3, "2015");
            UseAgentAs(ref agent1, "2000");
            UseAgentAs(ref agent2, "2001");
            UseAgentAs(ref agent3, "2002");
            UseAgentGroupAs(ref agentGroup1, "200", "200");
            // The presence changes below must come after this binding, so that they act on the
            // rebound queue1 and agent2.
            UseQueueAs(ref queue1, "P400", "4000");

            // hack to easily deactive voice agents
            queue1.QueueNow.SetPresence(agent2, false);
            // Together with the queue presence call above, this clears agent2 from agentGroup1. As
            // a result, both recall tests start with agent2 not present in the group or the queue.
            agent2.PresenceData.SetPresentIn(agentGroup1, false);
        }


        /// <summary>
        /// Reads testFile plus .txt line by line and passes each non-blank line to InjectRecord in
        /// file order. The file is opened read-only with FileShare.ReadWrite, so it can still be
        /// opened while another process is writing to it. A missing file throws from the FileStream
        /// constructor.
        /// </summary>
        private void InjectRecords(string testFile)
        {
            // The StreamReader takes ownership of this stream, so disposing the reader at the end
            // of the using block also closes the file.
            var fileStream = new FileStream(string.Format("{0}.txt", testFile), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            using (var sr = new StreamReader(fileStream))
            {
                // The loop runs until the end of the stream, where Peek returns -1. For a file
                // with A, an empty line and B, InjectRecord receives A and then B.
                while ((sr.EndOfStream == false) || sr.Peek() > 0)
                {
                    // ReadLine strips the line terminator, so records are passed on without
                    // trailing newline characters.
                    var line = sr.ReadLine();

                    // Empty lines and lines of only spaces or tabs are skipped, so blank separator
                    // lines in a record file are never injected.
                    if (!String.IsNullOrEmpty(line) && !String.IsNullOrWhiteSpace(line))
                    {
                        InjectRecord(line);
                    }
                }
            }

        }
        #endregion local methods

    }
}
