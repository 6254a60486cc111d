/*
 * Drives one call through the statistics engine and checks that an interflow from queue 1 to queue
 * 2 is counted correctly on every side of the call. The test sets queue 1's interflow options in
 * the configuration dataset and then wires agent 3 into queue 2. It feeds a fixed sequence of PBX
 * event records and SMDR records through the base class's injection helpers. State assertions
 * along the way check agents, inbox items and queue membership. At the end, expected statistics
 * objects for the agent, queues, trunk and DNIS are built and compared field by field, so the
 * records must be injected in exactly the order shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using jaltaRen.UnitTests.Common.TestDevices;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
	partial class ReportingStatisticsTests : ReportingStatisticsTestBase
	{
		#region Interflow on one Queue to another Queue

		/// <summary>
		/// Queue1 is set up to interflow calls to queue2 after 10 seconds.
		/// Queue2 is built from agent 3, who answers the interflowed call,
		/// goes into work timer and later logs out along with the other agents.
		/// </summary>
		[Test]
		public void AcdCallInterflowsToAnotherQueue()
		{
			//All records in this tests begin at 13:45 which requires build by
			//TestBase
			testInterval = new DateTime(2017, 11, 6, 13, 45, 0);
			// The interval start has to be set before UpdateParserDate runs, and before any record
			// is injected. Otherwise records would be stamped against a different interval from
			// the one that GetCreate...Interval(testInterval) reads back at the end.
			UpdateParserDate();
			//queue 1 did not allow interflow by default, so update it.
			DSYourSite.tblConfig_QueueRow queueRow =  yf.GetQueueRow(Global.YoursiteDS, queue1.Dialable);
			// Interflow is switched on in the configuration row before BuildCommonConfiguration
			// and m_stats.Load run, so the loaded queue 1 already carries these settings.
			queueRow.InterflowEnabled = true; //false is default
			//Other fields are true by default or do not matter
			queueRow.InterflowTimeSeconds = 10;
			// The interflow target "3101" is the dialable number that UseQueueAs later gives to
			// queue 2, so the interflowed call lands on queue 2.
			queueRow.InterflowDirectoryNumber = "3101";
			// AcceptChanges commits the edited row in the DataSet, marking it unchanged before the
			// common configuration is built on top of it.
			Global.YoursiteDS.tblConfig_Queue.AcceptChanges();
			// Builds the shared devices (agents 1 and 2, queue 1, trunk, DNIS) that the following
			// lines extend with agent 3 and queue 2.
			BuildCommonConfiguration();

			// Agent 3 is only reachable through queue 2: employee 3 gets agent 3 and extension 3,
			// agent 3 joins agentGroup2, and agentGroup2 is attached to queue 2.
			yf.AddAgentToEmployee(Global.YoursiteDS, employee3.PKey, agent3.PKey);
			yf.AddExtensionToEmployee(Global.YoursiteDS, employee3.PKey, extn3.PKey);
			yf.AddAgentToAgentGroup(Global.YoursiteDS, agent3.PKey, agentGroup2.PKey);
			yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroup2.PKey, queue2.PKey, 1);

			// Loading happens after all configuration rows are in place, so the loaded statistics
			// objects include agent 3 and queue 2.
			m_stats.Load();
			// These identifiers must match the ones in the injected records. Agent 3 logs in as
			// "2102" on extension "1102" with group "111", and queue 2 appears as "P101"/"3101".
			UseEmployeeAs(ref employee3, "2");
			UseExtensionAs(ref extn3, "1102");
			UseAgentAs(ref agent3, "2102");
			UseAgentGroupAs(ref agentGroup2, "111", "111");
			UseQueueAs(ref queue2, "P101", "3101");

			// The caller details are captured before any record arrives, and later inbox
			// assertions compare against these values.
			string expectCallerName = callerName;
			string expectCallerNumber = callerNumber;
			// Startup records: the queue queries cover every queue identifier. Queue 2 (P101/3101)
			// is marked by the trailing comments, and queue 1 is P100 according to the later MKB
			// comment.
			InjectRecord("00R13454320171106");
			InjectRecord("--d134651P001   3000   10.47.45.25     system          Query Queue Request");
			InjectRecord("--e134651P001   3000   Remove_Path_DND Remove_Path_DND Query Queue");
			InjectRecord("--d134651P002   3001   10.47.45.25     system          Query Queue Request");
			InjectRecord("--e134651P002   3001   Remove_Path_DND Remove_Path_DND Query Queue");
			InjectRecord("--d134651P003   3002   10.47.45.25     system          Query Queue Request");
			InjectRecord("--e134651P003   3002   Remove_Path_DND Remove_Path_DND Query Queue");

			InjectRecord("--d134651P101   3101   10.47.45.25     system          Query Queue Request");//to queue2
			InjectRecord("--e134651P101   3101   Remove_Path_DND Remove_Path_DND Query Queue");//to queue2
			InjectRecord("--d134651P100   3100   10.47.45.25     system          Query Queue Request");
			InjectRecord("--e134651P100   3100   Remove_Path_DND Remove_Path_DND Query Queue");

			InjectRecord("--d134651P102   3102   10.47.45.25     system          Query Queue Request");
			InjectRecord("--e134651P102   3102   Remove_Path_DND Remove_Path_DND Query Queue");
			// Ring records for extensions 1100, 1101 and 1102, the extensions the three agents log
			// in on below.
			InjectRecord("--y134704|44|1|50|1100-|236104700|3015|270|6|0|");//Primary Direct Ring Added
			InjectRecord("--y134713|45|2|51|1100-|236104700|3029|1204|12||");
			InjectRecord("--y134713|46|2|51|1100-|236104700|3029|1203|12||");
			InjectRecord("--y134713|47|2|51|1100-|236104700|3029|1201|12||");
			InjectRecord("--y134713|48|2|51|1100-|236104700|3029|1202|12||");
			InjectRecord("--y134713|49|2|51|1100-|236104700|3029|1200|12||");
			InjectRecord("--y134718|50|1|50|1101-|236097260|3015|270|6|0|");//Primary Direct Ring Added
			InjectRecord("--y134722|51|1|50|1102-|236089820|3015|270|6|0|");//Primary Direct Ring Added

			//Init agent 1
			InjectRecord("28A1347341100   2100   00");
			// Agent 1 logs in on extension 1100 with group 110. The two "Login" records are
			// duplicated, just as the PBX would emit them.
			InjectRecord("--y134733|52|2|49|1100-|236104700|3019|1300|13|2100|1100|1|");//AD-Execute
			InjectRecord("--y134733|53|2|49|2100-|236044316|3019|1300|13|2100|1100|1|");//AD-Execute
			InjectRecord("--y134733|55|1|50|1100-|236104700|3017|278|11|0|"); //AD-End
			InjectRecord("--y134733|56|1|50|2100-|236044316|3015|270|6|0|"); //Primary Direct Ring Added

			InjectRecord("--y134733|57|2|52|2100-|236044316|3033|5|13|1|110||1|");//Login
			InjectRecord("--y134733|58|2|52|2100-|236044316|3033|5|13|1|110||1|");//Login
			InjectRecord("30K13473511000000100000000000");
			//q
			InjectRecord("31Q1347371000000010000");
			//init agent 2
			InjectRecord("34A1347471101   2101   00");		
			// Agent 2 goes through the same login sequence as agent 1, on extension 1101 with
			// group 110.
			InjectRecord("--y134746|59|2|49|1101-|236097260|3019|1300|13|2101|1101|1|");//AD-Execute
			InjectRecord("--y134746|60|2|49|2101-|236049020|3019|1300|13|2101|1101|1|");//AD-Execute
			InjectRecord("--y134746|62|1|50|1101-|236097260|3017|278|11|0|"); //AD-End
			InjectRecord("--y134746|63|1|50|2101-|236049020|3015|270|6|0|"); //Primary Direct Ring Added
			InjectRecord("36K13474711000000200000000000");
			InjectRecord("--y134746|64|2|52|2101-|236049020|3033|5|13|1|110||1|");//Login
			InjectRecord("--y134746|65|2|52|2101-|236049020|3033|5|13|1|110||1|");//Login

			//q
			InjectRecord("37Q1347491000000020000");

			// Agent 3 logs in as 2102 on extension 1102 with group 111, which was mapped to
			// agentGroup2 so that the agent serves queue 2 only.
			InjectRecord("41A1348001102   2102   00");
			InjectRecord("--y134759|66|2|49|1102-|236089820|3019|1300|13|2102|1102|1|");//AD-Execute
			InjectRecord("--y134759|67|2|49|2102-|236061580|3019|1300|13|2102|1102|1|");//AD-Execute

			InjectRecord("--y134759|69|1|50|1102-|236089820|3017|278|11|0|"); //AD-End
			InjectRecord("--y134759|70|1|50|2102-|236061580|3015|270|6|0|"); //Primary Direct Ring Added

			InjectRecord("--y134759|71|2|52|2102-|236061580|3033|5|13|1|111||1|");//Login
			InjectRecord("--y134759|72|2|52|2102-|236061580|3033|5|13|1|111||1|");//Login

			// Checkpoint after login: all three agents are available, neither queue has calls,
			// agents 1 and 2 are idle for queue 1 and agent 3 alone is idle for queue 2.
			Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Available, "Agent 1");
			Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Available, "Agent 2");
			Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Available, "Agent 3");
			//q reveals that queue 1 has 0 calls in it.
			Assert.AreEqual(0, queue1.CallLoad, "Queue1 Call load");
			// Queue 2 starts empty, so any load it shows later comes only from the interflowed
			// call.
			Assert.AreEqual(0, queue2.CallLoad, "Queue2 Call load");
			Assert.AreEqual(2, queue1.QueueNow.Idle.Count, "Queue1 Idle");
			Assert.AreEqual(1, queue2.QueueNow.Idle.Count, "Queue2 Idle");


			// Agents 1 and 2 are put into make-busy next, so queue 1 has nobody to answer and the
			// call has to wait long enough to interflow.
			InjectRecord("42K13480011100000100000000000");
			//Q
			InjectRecord("43Q1348011010000010000");
			InjectRecord("--j1348262100   2100   0010.33.28.98:566590               ");//43 CHARS
			InjectRecord("51E1348282100   2100   00");			
			InjectRecord("52E1348282100   2100   00");
			//R to make all mkb
			InjectRecord("53Q1348291000000010000");
			InjectRecord("55K13483111000000100000000000");
			InjectRecord("--j1348322101   2101   0010.33.28.98:566590               ");//43 CHARS
			InjectRecord("56E1348342101   2101   00");			
			InjectRecord("57E1348342101   2101   00");
			InjectRecord("59K13483510000000000000000000");
			InjectRecord("60K13483510200000000000000000");
			// Both queue 1 agents must be in MKB and unavailable before the call arrives.
			Helper.AssertAgentState(agent1, AgentStates.MKB, AgentAvailableState.Unavailable, "Agent 1");
			Helper.AssertAgentState(agent2, AgentStates.MKB, AgentAvailableState.Unavailable, "Agent 2");			
			//agent1 and 2 are in MKB for P100
			Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
			Assert.AreEqual(2, queue1.QueueNow.MKB.Count, "Queue1 MKB Count");
			// More queue status records follow, and afterward no queue has an idle agent left
			// except through agent 3.
			InjectRecord("61K13483510300000000000000000");
			InjectRecord("62K13483511000000000000000000");
			InjectRecord("64K13483611200000000000000000");
			InjectRecord("65Q1348360010000000000");
			InjectRecord("66Q1348360020000000000");
			InjectRecord("67Q1348370030000000000");
			InjectRecord("68Q1348371000000000000");
			InjectRecord("70Q1348371020000000000");
			//at this point no idle agents.
			InjectRecord("--y134858|81|4|50|3100-|132428860|3030|357|10|912|0|7|9204|4010|Jordan Reed|3100||911|7|9204|||||0|AD2DB9A735A5079E5422|||");
			InjectRecord("--y134858|82|4|52|3100-|132428860|3030|289|10|912|8|7|9204|110|Agent Group 110|||0|AD2DB9A735A5079E5422|||");

			InjectRecord("77K13485911000100000010000000");
			//Q, the queue is there all alone now, no idle agents
			InjectRecord("78Q1349011000010000003");
			// With no idle agent, queue 1 holds exactly one waiting call, and its call load is 1.
			Assert.AreEqual(1, queue1.QueueNow.CW, "Queue1 Calls Waiting");
			Assert.AreEqual(1, queue1.CallLoad, "Queue1 Call Load");
			InjectRecord("80K13490311000100000050000000");
			//q
			InjectRecord("81Q1349051000010000007");
			InjectRecord("83K13490711000100000090000000");

			// The call moves to P101 and rings at agent 2102, which is agent 3 on queue 2.
			InjectRecord("84T134909P101   2102   00");
			InjectRecord("--y134908|83|4|50|3101-|132434836|3030|357|10|913|0|7|9204|4010|Jordan Reed|3100||911|7|9204|3100|Queue 3100|||0|AD2DB9A735A5079E5422|||");
			InjectRecord("--y134908|84|1|49|2102-|236061580|3010|385|10|913|7|9204|4010|Jordan Reed|3100||911|7|9204|3101|Queue 3101|3100||0|7|9204|111|AgentGroup 111|3100||0|3100|AD2DB9A735A5079E5422|||7|9204|3101|Queue 3101|3100||0|");

			//agent inbox, still not on call
			Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Available, "Agent 3");
			Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Ringing, agent3.Name,
				   agent3.ID, expectCallerName, expectCallerNumber, queue2.PKey, 0, false,
				   "Agent 3", string.Empty);
			Helper.AssertInboxItemClientInfo(agent3.Inbox.Items[0], agent3.ID, extn3.ID, 
				null, null, null, false, null, "Agent 3");
			// These records close the queue 1 leg and attach the call to queue 2's agent group
			// 111.
			InjectRecord("--y134908|85|4|57|3100-|132428860|3030|353|6|912|0|7|9204|3101|Queue 3101|||0|7|9204|3100|Queue 3100|||0|AD2DB9A735A5079E5422|||");
			InjectRecord("--y134908|86|4|53|3101-|132434836|3030|293|6|913|0|7|9204|111|AgentGroup 111|||0|7|9204|2102|Agent 2102|||913|AD2DB9A735A5079E5422|||");

			// SMDR record for the leg that passed through P100 before reaching P101, injected
			// before the answer.
			InjectSmdrRecord(" 11/06 13:48:58  0000:00:11 T1111   **** P100 110                    P100           I P101                 000   4010                 3100               A0000980 A                                            ", "1");
			InjectRecord("85Q1349091000000000000");
			InjectRecord("87K13491111000000000000000000");

			// Agent 3 answers the interflowed call, and the second SMDR record describes the
			// answered leg.
			InjectRecord("90G134920P101   2102   00");
			InjectRecord("--y134919|87|1|49|2102-|236061580|3005|78|2|913|7|9204|4010|Jordan Reed|3100||911|7|9204|2102|Agent 2102|3100||0|AD2DB9A735A5079E5422|||");

			InjectSmdrRecord(" 11/06 13:49:20  0000:00:33 T1111   0011 P101 111 111                2102                                  000   4010                 3100               A0000980 A                                            ", "1");
			//agent is on call, account for time to ans
			Helper.AssertAgentState(agent3, AgentStates.InCall, AgentAvailableState.InUse, "Agent 3");
			Assert.AreEqual(0, queue2.QueueNow.Idle.Count, "Queue2 Idle Count");
			Assert.AreEqual(1, queue2.QueueNow.ACD.Count, "Queue2 ACD Count");

			// The inbox item switches from Ringing to Busy. Its client info is now set to
			// "agentId|callerNumber|", built from the values captured at the start.
			Helper.AssertInboxItem(agent3.Inbox.Items[0], InboxItemState.Busy, agent3.Name,
				agent3.ID, expectCallerName, expectCallerNumber, queue2.PKey, 0, false,
				"Agent 3", string.Empty);
			Helper.AssertInboxItemClientInfo(agent3.Inbox.Items[0], agent3.ID, extn3.ID,
				null, null, null, false, string.Format("{0}|{1}|", agent3.ID, expectCallerNumber), "Agent 3");

			// The call is released, and agent 3 then goes into the work timer. Queue 2 keeps the
			// agent out of both the ACD and Idle lists, so both counts are 0.
			InjectRecord("99L1349532102   2102   00");
			InjectRecord("--y134952|88|1|49|2102-|236061580|3001|10|6|913|1|AD2DB9A735A5079E5422|||");
			InjectRecord("02R13500320171106");
			Assert.AreEqual(0, queue2.QueueNow.ACD.Count, "Queue2 ACD count");
			Assert.AreEqual(0, queue2.QueueNow.Idle.Count, "Queue2 Idle count");
			Helper.AssertAgentState(agent3, AgentStates.Worktimer, AgentAvailableState.Unavailable, "Agent 3");

			//Agent makes a call
			InjectRecord("--m1350222102   2102   00                                User Action");
			InjectRecord("07M1350232102   2102   00");

			InjectRecord("--y135022|89|1|50|2102-|236061580|3018|322|6|0|");
			Assert.AreEqual(1, queue2.QueueNow.Idle.Count, "Queue2 Idle Count");
			Helper.AssertAgentState(agent3, AgentStates.Available, AgentAvailableState.Available, "Agent 3");
			Assert.AreEqual(0, agent3.Inbox.Items.Count, "Agent3 Inbox Items");
			// Agents 1 and 2 leave make-busy. Queue 1's status record shows both idle again and
			// none in MKB.
			InjectRecord("--l1350332100   2100   0010.33.28.98:566590               ");//43 CHARS
			InjectRecord("--l1350332101   2101   0010.33.28.98:566590               ");//43 CHARS
			InjectRecord("--l1350332102   2102   0010.33.28.98:566590               ");//43 CHARS
			InjectRecord("11F1350342100   2100   00");		
			InjectRecord("12F1350342101   2101   00");
			InjectRecord("14K13503511000000200000000000");
			InjectRecord("15Q1350371000000020000");
			Helper.AssertAgentState(agent1, AgentStates.Available, AgentAvailableState.Available, "Agent 1");
			Helper.AssertAgentState(agent2, AgentStates.Available, AgentAvailableState.Available, "Agent 2");
			//q reveals that agent1 and 2 are in Idle for P100
			Assert.AreEqual(2, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
			Assert.AreEqual(0, queue1.QueueNow.MKB.Count, "Queue1 MKB Count");

			// Agent 3 logs out first, then agent 2 and then agent 1. Each logout has its own
			// AD-Execute/AD-End pair and a "$" record.
			InjectRecord("18B1350452102   2102   00");
			InjectRecord("--y135044|94|2|49|2102-|236061580|3019|1300|12|2102|1102|1|");//AD-Execute
			InjectRecord("--y135044|96|2|49|1102-|236089820|3019|1300|12|2102|1102|1|");//AD-Execute
			InjectRecord("--y135044|97|1|50|2102-|236061580|3017|278|11|0|"); //AD-End
			InjectRecord("--y135044|98|1|50|1102-|236089820|3015|270|6|0|"); //Primary Direct Ring Added
			InjectRecord("--$135045       2102   00jreed-pc001.corp.example                -111");//53CHARS
			InjectRecord("19Q1350451010000000000");

			InjectRecord("21B1350472101   2101   00");
			InjectRecord("--y135047|99|2|49|2101-|236049020|3019|1300|12|2101|1101|1|");//AD-Execute
			InjectRecord("--y135047|02|2|49|1101-|236097260|3019|1300|12|2101|1101|1|");//AD-Execute
			InjectRecord("--y135047|03|1|50|2101-|236049020|3017|278|11|0|"); //AD-End
			InjectRecord("--y135047|04|1|50|1101-|236097260|3015|270|6|0|"); //Primary Direct Ring Added
			InjectRecord("--$135047       2101   00jreed-pc001.corp.example                -110");//53CHARS

			InjectRecord("22K13504811100000000000000000");
			InjectRecord("23Q1350491000000010000");
			InjectRecord("25K13505111000000100000000000");

			InjectRecord("26B1350532100   2100   00");
			InjectRecord("--y135052|05|2|49|2100-|236044316|3019|1300|12|2100|1100|1|");//AD-Execute
			InjectRecord("--y135052|07|2|49|1100-|236104700|3019|1300|12|2100|1100|1|");//AD-Execute
			InjectRecord("--y135052|08|1|50|2100-|236044316|3017|278|11|0|"); //AD-End
			InjectRecord("--y135052|09|1|50|1100-|236104700|3015|270|6|0|"); //Primary Direct Ring Added

			InjectRecord("27Q1350531000000000000");
			InjectRecord("--$135053       2100   00jreed-pc001.corp.example                -110");//53CHARS
			InjectRecord("29K13505511000000000000000000");

			//housekeeping
			InjectRecord("--y135057|10|1|50|1102-|236089820|3017|278|11|0|"); //AD-End
			InjectRecord("--y135101|11|1|50|1101-|236097260|3017|278|11|0|"); //AD-End
			InjectRecord("--y135102|12|1|50|1100-|236104700|3017|278|11|0|"); //AD-End

			// Final state: nobody is logged in and neither queue has idle agents. All statistics
			// below are read only after this point.
			Helper.AssertAgentState(agent1, AgentStates.NotLoggedIn, AgentAvailableState.NotLoggedIn, "Agent 1");
			Helper.AssertAgentState(agent2, AgentStates.NotLoggedIn, AgentAvailableState.NotLoggedIn, "Agent 2");
			Helper.AssertAgentState(agent3, AgentStates.NotLoggedIn, AgentAvailableState.NotLoggedIn, "Agent 3");
			Assert.AreEqual(0, queue1.QueueNow.Idle.Count, "Queue1 Idle Count");
			Assert.AreEqual(0, queue2.QueueNow.Idle.Count, "Queue2 Idle Count");
			// verify interflow

			//Checking calculations for agent intervals.
			AgentInterval agentInterval = new AgentInterval(agent3, testInterval);
			agentInterval.ACDCount = 1;
			agentInterval.ACDCountWithAccountCode = 0;
			agentInterval.ACDDuration = 33;
			agentInterval.ACDTimeToAns = 11;
			agentInterval.AbandonCount = 0;
			agentInterval.ConfCount = 0;
			agentInterval.ExternalACDCount = 1;
			agentInterval.ExternalACDDuration = 33;
			agentInterval.ExternalNonACDCount = 0;
			agentInterval.ExternalNonACDDuration = 0;
			agentInterval.ExternalOutCount = 0;
			agentInterval.ExternalOutDuration = 0;
			agentInterval.InboundAccountCodesCount = 0;
			agentInterval.InternalACDCount = 0;
			agentInterval.InternalACDDuration = 0;
			agentInterval.InternalNonACDCount = 0;
			agentInterval.InternalNonACDDuration = 0;
			agentInterval.InternalOutCount = 0;
			agentInterval.InternalOutDuration = 0;
			agentInterval.NonACDCount = 0;
			agentInterval.NonACDDuration = 0;
			agentInterval.OutCount = 0;
			agentInterval.OutDuration = 0;
			agentInterval.OutboundAccountCodesCount = 0;
			agentInterval.RequeueCount = 0;
			agentInterval.ShortOutCount = 0;
			agentInterval.TotalTTAbd = 0;
			agentInterval.TransInCount = 0;
			agentInterval.TransOutCount = 0;

			// GetCreateAgentInterval reads the bucket keyed by testInterval, the same interval the
			// records were parsed into.
			VoiceAgentInterval currAgentInterval = agent3.AgentByPeriod.GetCreateAgentInterval(testInterval);
			Helper.AssertVoiceAgentInterval(agentInterval, currAgentInterval, "Agent 3");
			// Shift totals for agent 3: AvgACDDuration is 33/1 = 33, and Occupancy 63 is ACD time
			// 33 plus work timer 30. No MKB or DND is expected, because only agents 1 and 2 went
			// into make-busy.
			Helper.AssertAgentShiftDayTotals(new TestAgentShiftDayTotals
			                          	{
			                          		ACDCount = 1,
			                          		ACDDuration = 33,
											AvgACDDuration = 33,
			                          		DNDCount = 0,
			                          		DNDDuration = 0,
			                          		ExternalACDCount = 1,
			                          		ExternalACDDuration = 33,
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
			                          		MKBCount = 0,
			                          		MKBDuration = 0,
			                          		NonACDCount = 0,
			                          		NonACDDuration = 0,
			                          		Occupancy = 63,
			                          		OutCount = 0,
			                          		OutDuration = 0,
			                          		RequeueCount = 0,
			                          		RingingACDCount = 0,
			                          		RingingACDDuration = 0,
			                          		ShiftDuration = 165,
			                          		ShortACDCount = 0,
			                          		WTCount = 1,
			                          		WTDuration = 30
			                          	},
								 agent3.ShiftStats.ShiftDayTotals, "Agent 3");

			// Per-queue data for agent 3 is kept on queue 2's device-by-device manager and holds
			// the same call: 1 ACD, 33 seconds, 11 seconds to answer.
			AgentByQueueData agentByQueueData = new AgentByQueueData(agent3, queue2);
			agentByQueueData.ACDCount = 1;
			agentByQueueData.ACDDuration = 33;
			agentByQueueData.ACDTimeToAns = 11;
			agentByQueueData.RequeueCount = 0;

			AgentByQueueData currentAgentByQueueData = queue2.DeviceByDeviceManager.GetData(agent3) as AgentByQueueData;
			Helper.AssertAgentByQueue(agentByQueueData, currentAgentByQueueData, "Queue 2 Agent 3");


			// Queue 1 totals for the source queue: it was offered 1 call, answered none and
			// interflowed 1. AvgIntf is 11 seconds of time to interflow divided by 1 interflow.
			TestQueueTotalsData testQueueTotalsData = new TestQueueTotalsData
				{
					ASA_15Min = 0,
					ASA_60Min = 0,
					AbandonPercent = 0,
					AbandonedCount = 0,
					AbandonedPerc_15Min = 0,
					AbandonedPerc_60Min = 0,
					Abandoned_15Min = 0,
					Abandoned_60Min = 0,
					Ans1Count = 0,
					Ans1Percent = 0,
					Ans2Count = 0,
					Ans2Percent = 0,
					Ans3Count = 0,
					Ans3Percent = 0,
					Ans4Count = 0,
					Ans4Percent = 0,
					AnswerPercent = 0,
					AnswerPercent_15Min = 0,
					AnswerPercent_60Min = 0,
					Answered = 0,
					Answered_15Min = 0,
					Answered_60Min = 0,
					AverageAbandon = 0,
					AverageSpeedOfAnswer = 0,
					AvgAbn_15Min = 0,
					AvgAbn_60Min = 0,
					AvgIntf_15Min = 11,
					AvgIntf_60Min = 11,
					AvgTalkTime = 0,
					AvgTalk_15Min = 0,
					AvgTalk_60Min = 0,
					CurrentUnavailable = 0,
					DialOutOfQueue = 0,
					ExternalACDCount = 0,
					ExternalACDDuration = 0,
					InterflowAndAcdCount = 0,
					InterflowCount = 1,
					Interflowed_15Min = 1,
					Interflowed_60Min = 1,
					InternalACDCount = 0,
					InternalACDDuration = 0,
					Last15MinutesExternalACDCount = 0,
					Last15MinutesExternalACDDuration = 0,
					Last15MinutesInternalACDCount = 0,
					Last15MinutesInternalACDDuration = 0,
					Last15MinutesServiceCount = 0,
					LastHourExternalACDCount = 0,
					LastHourExternalACDDuration = 0,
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
					TTAns_15Min = 0,
					TTAns_60Min = 0,
					TotalMkb = 246,
					TotalOccupancy = 246,
					TotalTTAbd = 0,
					TotalTTAns = 0,
					TotalTalk = 0,
					TotalUnavailable = 0,
					TotalWorktimer = 0,
					Unavailable_15Min = 0,
					Unavailable_60Min = 0
				};
			// When the setting to credit agent-shift MKB and DND to all associated queues is off,
			// queue 1 gets no MKB time. Its whole occupancy of 246 is MKB, so TotalOccupancy drops
			// to 0 as well.
			if (!StatisticGlobal.Settings.CreditAgentShiftMKBDNDToAllAssocQueues)
			{
				testQueueTotalsData.TotalMkb = 0;
				testQueueTotalsData.TotalOccupancy = 0;
			}
			// Queue totals are compared against queue 1's QueueTotals object, after the setting
			// check has adjusted the expected values.
			Helper.AssertQueueTotals(testQueueTotalsData, queue1.QueueTotals, "Queue 1");

			// Queue 1 by-period expectations: MKBCount 2 comes from agents 1 and 2, the 246
			// seconds of MKB equal Occupancy, and MaxAgents 2 reflects both agents before they
			// went busy. MaxCW 1 is the single waiting call, and TotalTTInt 11 matches the time to
			// interflow.
			TestQueueByPeriodData testQueueByPeriodData = new TestQueueByPeriodData
				{
					ACDCount = 0,
					AbandonCount = 0,
					AnsACDByAgentCount = 0,
					AnsACDByAgentDuration = 0,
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
					InterflowCount = 1,
					InterflowDuration = 0,
					InternalACDCount = 0,
					InternalACDDuration = 0,
					LastAgentsAvailable = 0,
					LastCallsWaiting = 0,
					LastLongestWaiting = 0,
					MKBCount = 2,
					MKBDuration = 246,
					MaxAgents = 2,
					MaxCW = 1,
					MaxLW = 7,
					MinAgents = 0,
					NumberOfExtensionAnsweredDIDCalls = 0,
					NumberOfExtensionExternalOutboundCalls = 0,
					Offered = 1,
					Occupancy = 246,
					RequeueCount = 0,
					ServiceCount = 0,
					ShortAbandonCount = 0,
					ShortTalkCount = 0,
					TotalDurationSecsExtensionAnsweredDIDCalls = 0,
					TotalDurationSecsExtensionExternalOutboundCalls = 0,
					TotalTTAbd = 0,
					TotalTTAns = 0,
					TotalTTInt = 11,
					TotalTalk = 0,
					TransferredToAgentACDCount = 0,
					TransferredToAgentACDCountViaACDRT = 0,
					TransferredToAgentACDDuration = 0,
					TransferredToAgentHoldACDByAgentCount = 0,
					TransferredToAgentHoldACDByAgentDuration = 0,
					TransferredToNotAgentCount = 0,
					UnavailableCount = 0,
					WkTimerByAgentCount = 0,
					WkTimerByAgentDuration = 0
				};
			// The setting check works as it does for the totals: without crediting to all
			// associated queues, the by-period MKB count, MKB duration and occupancy for queue 1
			// are all 0.
			if (!StatisticGlobal.Settings.CreditAgentShiftMKBDNDToAllAssocQueues)
			{
				testQueueByPeriodData.MKBCount = 0;
				testQueueByPeriodData.MKBDuration = 0;
				testQueueByPeriodData.Occupancy = 0;
			}
			// Reads queue 1's bucket for testInterval, creating it if absent, so a missing bucket
			// shows up as mismatched values and not as a null.
			QueueByPeriodData currentQueueByPeriodData = queue1.IntervalData.GetCreateQueueInterval(testInterval);
			Helper.AssertVoiceQueueByPeriodData(testQueueByPeriodData, currentQueueByPeriodData, "Queue 1");

			// Queue 2 totals for the target queue. It was offered 1 call and answered 1, so
			// Ans1Percent and AnswerPercent are 100. ASA and AvgTalk are 11/1 and 33/1, and
			// TotalOccupancy 63 is talk 33 plus work timer 30. The interflow counters are 0
			// because the interflow is credited to queue 1.
			Helper.AssertQueueTotals(new TestQueueTotalsData
			                         	{
			                         		ASA_15Min = 11,
			                         		ASA_60Min = 11,
			                         		AbandonPercent = 0,
			                         		AbandonedCount = 0,
			                         		AbandonedPerc_15Min = 0,
			                         		AbandonedPerc_60Min = 0,
			                         		Abandoned_15Min = 0,
			                         		Abandoned_60Min = 0,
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
			                         		AverageSpeedOfAnswer = 11,
			                         		AvgAbn_15Min = 0,
			                         		AvgAbn_60Min = 0,
			                         		AvgIntf_15Min = 0,
			                         		AvgIntf_60Min = 0,
			                         		AvgTalkTime = 33,
			                         		AvgTalk_15Min = 33,
			                         		AvgTalk_60Min = 33,
			                         		CurrentUnavailable = 0,
			                         		DialOutOfQueue = 0,
			                         		ExternalACDCount = 1,
			                         		ExternalACDDuration = 33,
			                         		InterflowAndAcdCount = 0,
			                         		InterflowCount = 0,
			                         		Interflowed_15Min = 0,
			                         		Interflowed_60Min = 0,
			                         		InternalACDCount = 0,
			                         		InternalACDDuration = 0,
			                         		Last15MinutesExternalACDCount = 1,
			                         		Last15MinutesExternalACDDuration = 33,
			                         		Last15MinutesInternalACDCount = 0,
			                         		Last15MinutesInternalACDDuration = 0,
			                         		Last15MinutesServiceCount = 0,
			                         		LastHourExternalACDCount = 1,
			                         		LastHourExternalACDDuration = 33,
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
			                         		TTAns_15Min = 11,
			                         		TTAns_60Min = 11,
			                         		TotalMkb = 0,
			                         		TotalOccupancy = 63,
			                         		TotalTTAbd = 0,
			                         		TotalTTAns = 11,
			                         		TotalTalk = 33,
			                         		TotalUnavailable = 0,
			                         		TotalWorktimer = 30,
			                         		Unavailable_15Min = 0,
			                         		Unavailable_60Min = 0
			                         	},
			                  queue2.QueueTotals, "Queue 2");
			// Queue 2 by-period expectations mirror the totals: 1 ACD answered by a configured
			// agent in the first answer bucket, 33 seconds of talk and 11 seconds to answer. The
			// work timer entry (1 call, 30 seconds) adds to talk to give Occupancy 63.
			TestQueueByPeriodData testQueueByPeriodData2 = new TestQueueByPeriodData();
			testQueueByPeriodData2.ACDCount = 1;
			testQueueByPeriodData2.AbandonCount = 0;
			testQueueByPeriodData2.AnsACDByAgentCount = 1;
			testQueueByPeriodData2.AnsACDByAgentDuration = 33;
			testQueueByPeriodData2.AnsBy1Count = 1;
			testQueueByPeriodData2.AnsBy2Count = 0;
			testQueueByPeriodData2.AnsBy3Count = 0;
			testQueueByPeriodData2.AnsBy4Count = 0;
			testQueueByPeriodData2.AnsweredByNotAnAgentInDB = 0;
			testQueueByPeriodData2.CallbackAbandoned = 0;
			testQueueByPeriodData2.CallbackAnswered = 0;
			testQueueByPeriodData2.CallbackHandled = 0;
			testQueueByPeriodData2.CallbackMaxRetriesExceeded = 0;
			testQueueByPeriodData2.CallbackNew = 0;
			testQueueByPeriodData2.CallbackOffered = 0;
			testQueueByPeriodData2.CallbackRejected = 0;
			testQueueByPeriodData2.CallbackRequeued = 0;
			testQueueByPeriodData2.CallbackShortAbandon = 0;
			testQueueByPeriodData2.CallbackTotalTalkTime = 0;
			testQueueByPeriodData2.DNDCount = 0;
			testQueueByPeriodData2.DNDDuration = 0;
			testQueueByPeriodData2.ExternalACDCount = 1;
			testQueueByPeriodData2.ExternalACDDuration = 33;
			testQueueByPeriodData2.HoldACDByAgentCount = 0;
			testQueueByPeriodData2.HoldACDByAgentDuration = 0;
			testQueueByPeriodData2.InterflowCount = 0;
			testQueueByPeriodData2.InterflowDuration = 0;
			testQueueByPeriodData2.InternalACDCount = 0;
			testQueueByPeriodData2.InternalACDDuration = 0;
			testQueueByPeriodData2.LastAgentsAvailable = 0;
			testQueueByPeriodData2.LastCallsWaiting = 0;
			testQueueByPeriodData2.LastLongestWaiting = 0;
			testQueueByPeriodData2.MKBCount = 0;
			testQueueByPeriodData2.MKBDuration = 0;
			// MaxAgents is 1 because agent 3 is the only member of queue 2.
			testQueueByPeriodData2.MaxAgents = 1;
			testQueueByPeriodData2.MaxCW = 0;
			testQueueByPeriodData2.MaxLW = 0;
			testQueueByPeriodData2.MinAgents = 0;
			testQueueByPeriodData2.NumberOfExtensionAnsweredDIDCalls = 0;
			testQueueByPeriodData2.NumberOfExtensionExternalOutboundCalls = 0;
			testQueueByPeriodData2.Offered = 1;
			testQueueByPeriodData2.Occupancy = 63;
			testQueueByPeriodData2.RequeueCount = 0;
			testQueueByPeriodData2.ServiceCount = 0;
			testQueueByPeriodData2.ShortAbandonCount = 0;
			testQueueByPeriodData2.ShortTalkCount = 0;
			testQueueByPeriodData2.TotalDurationSecsExtensionAnsweredDIDCalls = 0;
			testQueueByPeriodData2.TotalDurationSecsExtensionExternalOutboundCalls = 0;
			testQueueByPeriodData2.TotalTTAbd = 0;
			testQueueByPeriodData2.TotalTTAns = 11;
			testQueueByPeriodData2.TotalTTInt = 0;
			testQueueByPeriodData2.TotalTalk = 33;
			testQueueByPeriodData2.TransferredToAgentACDCount = 0;
			testQueueByPeriodData2.TransferredToAgentACDCountViaACDRT = 0;
			testQueueByPeriodData2.TransferredToAgentACDDuration = 0;
			testQueueByPeriodData2.TransferredToAgentHoldACDByAgentCount = 0;
			testQueueByPeriodData2.TransferredToAgentHoldACDByAgentDuration = 0;
			testQueueByPeriodData2.TransferredToNotAgentCount = 0;
			testQueueByPeriodData2.UnavailableCount = 0;
			testQueueByPeriodData2.WkTimerByAgentCount = 1;
			testQueueByPeriodData2.WkTimerByAgentDuration = 30;
			QueueByPeriodData qbpq2 =
			queue2.IntervalData.GetCreateQueueInterval(testInterval);
			Helper.AssertVoiceQueueByPeriodData(testQueueByPeriodData2, qbpq2, "Queue 2");

			// Trunk 1 sees the call from start to end. ACDTimeToAns of 22 equals queue 1's 11
			// seconds to interflow plus queue 2's 11 seconds to answer, while ACDDuration stays at
			// the 33 seconds of talk.
			VoiceTrunkByPeriodData trunkByPeriodData = new VoiceTrunkByPeriodData(trunk1, testInterval);
			trunkByPeriodData.AbandonCount = 0;
			trunkByPeriodData.ACDCount = 1;
			trunkByPeriodData.ACDDuration = 33;
			trunkByPeriodData.ACDTimeToAns = 22;
			trunkByPeriodData.BusyPeak1 = 56;
			trunkByPeriodData.NonACDCount = 0;
			trunkByPeriodData.NonACDDuration = 0;
			trunkByPeriodData.NonACDTimeToAns = 0;
			trunkByPeriodData.OutCount = 0;
			trunkByPeriodData.OutDuration = 0;
			trunkByPeriodData.TimeToAbd = 0;
			VoiceTrunkByPeriodData currentTrunkByPeriodData = trunk1.IntervalData.GetCreateTrunkInterval(testInterval);
			Helper.AssertTrunkInterval(trunkByPeriodData, currentTrunkByPeriodData, "Trunk 1");

			// DNIS 1 viewed through queue 1 records only the interflow: 1 offered, 1 interflowed,
			// no ACD, and 11 seconds both as total and as maximum time to interflow.
			TestQueueByDNISData queueByDNISData = new TestQueueByDNISData();
			queueByDNISData.AbandonCount = 0;
			queueByDNISData.ACDCount = 0;
			queueByDNISData.ACDDuration = 0;
			queueByDNISData.ACDMaxTimeToAns = 0;
			queueByDNISData.InterflowCount = 1;
			queueByDNISData.MaxTimeToAbnd = 0;
			queueByDNISData.MaxTimeToInterflow = 11;
			queueByDNISData.Offered = 1;
			queueByDNISData.RequeueCount = 0;
			queueByDNISData.ServiceCount = 0;
			queueByDNISData.ShortAbandonCount = 0;
			queueByDNISData.TotalTTAbd = 0;
			queueByDNISData.TotalTTAns = 0;
			queueByDNISData.TotalTTInt = 11;
			queueByDNISData.UnavailableCount = 0;
			// GetCreateData returns the DNIS-by-queue record for queue 1, and the as-cast gives
			// QueueByDNISData for the comparison.
			QueueByDNISData queueByDNISDataCurrent = dnis1.DeviceByDevice.GetCreateData(queue1) as QueueByDNISData;
			Helper.AssertDnisByQueue(queueByDNISData, queueByDNISDataCurrent, "DNIS 1 Queue 1");

			// DNIS 1 viewed through queue 2 records the answered leg: 1 offered, 1 ACD of 33
			// seconds, and 11 seconds both as total and as maximum time to answer.
			TestQueueByDNISData queueByDNISData2 = new TestQueueByDNISData();
			queueByDNISData2.AbandonCount = 0;
			queueByDNISData2.ACDCount = 1;
			queueByDNISData2.ACDDuration = 33;
			queueByDNISData2.ACDMaxTimeToAns = 11;
			queueByDNISData2.InterflowCount = 0;
			queueByDNISData2.MaxTimeToAbnd = 0;
			queueByDNISData2.MaxTimeToInterflow = 0;
			queueByDNISData2.Offered = 1;
			queueByDNISData2.RequeueCount = 0;
			queueByDNISData2.ServiceCount = 0;
			queueByDNISData2.ShortAbandonCount = 0;
			queueByDNISData2.TotalTTAbd = 0;
			queueByDNISData2.TotalTTAns = 11;
			queueByDNISData2.TotalTTInt = 0;
			queueByDNISData2.UnavailableCount = 0;
			QueueByDNISData queueByDNISDataCurrent2 = dnis1.DeviceByDevice.GetCreateData(queue2) as QueueByDNISData;
			Helper.AssertDnisByQueue(queueByDNISData2, queueByDNISDataCurrent2, "DNIS 1 Queue 2");

			// The DNIS interval adds both queue legs, so Offered and ServiceCount are 2, one per
			// queue. The interval also holds InterflowCount 1 from queue 1 and ACDCount 1 from
			// queue 2, with TotalTTInt 11 and TotalTTAns 11 kept apart.
			TestDNISIntervalData testDNISIntervalData = new TestDNISIntervalData();
			testDNISIntervalData.AbandonCount = 0;
			testDNISIntervalData.ACDCount = 1;
			testDNISIntervalData.AnsBy1Count = 1;
			testDNISIntervalData.AnsBy2Count = 0;
			testDNISIntervalData.AnsBy3Count = 0;
			testDNISIntervalData.AnsBy4Count = 0;
			testDNISIntervalData.InterflowCount = 1;
			testDNISIntervalData.IVROffered = 0;
			testDNISIntervalData.IVRTerminated = 0;
			testDNISIntervalData.IVRTalk = 0;
			testDNISIntervalData.MaxAgents = 0;
			testDNISIntervalData.MaxCW = 0;
			testDNISIntervalData.MaxLW = 0;
			testDNISIntervalData.MinAgents = 0;
			testDNISIntervalData.MKBCount = 0;
			testDNISIntervalData.MKBDuration = 0;
			testDNISIntervalData.NonACDCount = 0;
			testDNISIntervalData.NonACDTalk = 0;
			testDNISIntervalData.NonACDTTAns = 0;
			testDNISIntervalData.Occupancy = 0;
			testDNISIntervalData.Offered = 2;
			testDNISIntervalData.RequeueCount = 0;
			testDNISIntervalData.ServiceCount = 2;
			testDNISIntervalData.ShortACDCount = 0;
			testDNISIntervalData.ShortAbandonCount = 0;
			testDNISIntervalData.ShortTalkCount = 0;
			testDNISIntervalData.TerminatingAutoAtt = 0;
			testDNISIntervalData.TerminatingVoiceMail = 0;
			testDNISIntervalData.TerminatingAgent = 0;
			testDNISIntervalData.TerminatingExtension = 0;
			testDNISIntervalData.TotalTalk = 33;
			testDNISIntervalData.TotalTTAbd = 0;
			testDNISIntervalData.TotalTTAns = 11;
			testDNISIntervalData.TotalTTInt = 11;
			testDNISIntervalData.UnavailableCount = 0;
			DNISIntervalData currentDNISIntervalData = dnis1.IntervalData.GetCreateDNISInterval(testInterval);
			Helper.AssertDnisInterval(testDNISIntervalData, currentDNISIntervalData, "DNIS 1");
			// Cross-checks the trunk against the DNIS for the same interval. Both show 1 ACD and 0
			// non-ACD calls, the DNIS talk of 33 equals trunk ACD 33 plus non-ACD 0, and abandon
			// counts and times are 0 on both sides.
			Assert.AreEqual(currentTrunkByPeriodData.ACDCount, currentDNISIntervalData.ACDCount, "Trunk by Period ACD Count did not equal Dnis By Period ACD Count");
			Assert.AreEqual(currentTrunkByPeriodData.NonACDCount, currentDNISIntervalData.NonACDCount, "Trunk by Period ACD Count did not equal Dnis By Period NonACD Count");
			Assert.AreEqual(currentDNISIntervalData.TotalTalk, currentTrunkByPeriodData.ACDDuration + currentTrunkByPeriodData.NonACDDuration, "Trunk by Period NonACD Duration + ACD Duration did not equal Dnis By Period total Talk");
			Assert.AreEqual(currentTrunkByPeriodData.AbandonCount, currentDNISIntervalData.AbandonCount, "Trunk by Period Abandon Count did not equal Dnis By Period Abandon Count");
			Assert.AreEqual(currentTrunkByPeriodData.TimeToAbd, currentDNISIntervalData.TotalTTAbd, "Trunk by Period TimeToAbd did not equal Dnis By Period AbandonCount Count");
		}

		#endregion
	}
}
