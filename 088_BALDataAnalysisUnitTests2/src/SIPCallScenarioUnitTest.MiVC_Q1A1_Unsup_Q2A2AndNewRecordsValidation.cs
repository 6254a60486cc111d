/*
 * Runs one recorded SIP call scenario on a MiVoiceCall node and checks the per-interval statistics
 * that result for two agents and two queues. The test method sets the media's dialing rules,
 * registers the agents and queues, injects the records named after the method, and waits a fixed
 * time. It then reads the conversation summary and calls three validators. Each queue or agent
 * validator looks up the interval for a fixed timestamp through its IntervalDataMgr and asserts
 * exact counts and durations. A second pair of validators checks a different scenario, with
 * internal calls and a transfer, using the same lookup pattern.
 */
using System;
using NUnit.Framework;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;
using System.Threading;
using jaltaRen.BAL.DataAnalysis.Statistics;
using System.Reflection;


namespace BAL.DataAnalysis.UnitTests2
{
    /// <summary>
    ///     To test specific SIP Call Scenarios.
    /// </summary>
    public partial class SIPCallScenarioUnitTest : jaltaRen.UnitTests.Common.OffboardTesterBase
    {
        /// <summary>
        /// Arranges state in order: dialing rules, then agents and queues, then injected records.
        /// Statistics are read only after the sleep, so every validation runs against whatever was
        /// processed during that wait.
        /// </summary>
        [Test]
        public void MiVC_Q1A1_Unsup_Q2A2()
        {
            // Local numbers are set to between 7 and 10 digits, with "9" as the outbound prefix.
            // The same three values are passed to UseNodeAs below, so the media and the node share
            // one dialing configuration.
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            // The PBX type is set on the media along with the regional settings, before the node
            // and any records are set up.
            fsMedia1.PBXType = PbxType.MiVoiceCall;
            UseNodeAs(2, "10.53.0.47", "9", 7, 10);

            //Agent/Queue 
            base.SetCurrentAgentAs(ref fsAgent1, "1071", "1071", "agent", "one");
            // Both agents are set up through the base class by reference, so fsAgent1 and fsAgent2
            // are the objects that the agent validator later reads from.
            base.SetCurrentAgentAs(ref fsAgent2, "1199", "1199", "agent", "two");
            // The queues are set up the same way as the agents; fsQueue1 and fsQueue2 are passed
            // unchanged to the queue validator.
            base.SetCurrentQueueAs(ref fsQueue1, "8763", "8763", true );
            base.SetCurrentQueueAs(ref fsQueue2, "8731", "8731", true );

            // InjectRecords
            string testName = MethodBase.GetCurrentMethod().Name;
            InjectRecords(testName, 2);
            // The wait is the media's EventBufferDueTime plus 300. Assertions made before the
            // buffer is flushed would see empty or partial intervals.
            Thread.Sleep(fsMedia1.EventBufferDueTime + 300);

            // The summary is taken after the wait, so it reflects the same processed records that
            // the interval validators inspect.
            var conversationSummary = GetConversationSummary();
            MiVC_Q1A1_Unsup_Q2A2_CDRValidation(testName, conversationSummary);
            // Queue and agent checks run after the CDR check. Because each NUnit assert throws on
            // failure, an earlier failing validator stops the later ones from running.
            MiVC_Q1A1_Unsup_Q2A2_QueueValidation( testName, fsQueue1, fsQueue2 );
            MiVC_Q1A1_Unsup_Q2A2_AgentValidation( testName, fsAgent1, fsAgent2 );
        }

        /// <summary>
        /// Checks both queues for the consult and transfer scenario in the interval at a fixed
        /// time. The expected figures agree with each other: queue1's answered duration of 45 plus
        /// its hold duration of 10 gives 55, which equals its TotalTalk and InternalACDDuration.
        /// Agent1's ACDDuration of 55 and ACDTimeToAns of 5 match queue1 in the paired agent
        /// validator.
        /// </summary>
        void Q1A1_ConsultIvr_A1Transfer_Q2A2_NewRecords_QueueValidation(
            string methodName, ConvQueue queue1, ConvQueue queue2
            )
        {
            DateTime date = new DateTime(2021, 3, 31, 15, 45, 00);
            // The explicit cast throws InvalidCastException if IntervalData is not an
            // IntervalDataMgr. The as cast yields null for any other interval type, and the first
            // assert below then fails with a NullReferenceException instead of an assertion
            // message.
            var queueInterval1 = ((IntervalDataMgr)queue1.IntervalData).GetCreateInterval(date, false) as QueueByPeriodData;
            NUnit.Framework.Assert.IsTrue(queueInterval1.ACDCount == 1, string.Format("Expected queue1 [ACDCount == 1] was [{0}]", queueInterval1.ACDCount));
            NUnit.Framework.Assert.IsTrue(queueInterval1.AnsACDByAgentCount == 1, string.Format("Expected queue1 [AnsACDByAgentCount == 1] was [{0}]", queueInterval1.AnsACDByAgentCount));
            // Answered duration (45) plus hold duration (10, asserted below) equals the 55
            // expected for InternalACDDuration and TotalTalk.
            NUnit.Framework.Assert.IsTrue(queueInterval1.AnsACDByAgentDuration == 45, string.Format("Expected queue1 [AnsACDByAgentDuration == 45] was [{0}]", queueInterval1.AnsACDByAgentDuration));
            NUnit.Framework.Assert.IsTrue(queueInterval1.InternalACDCount == 1, string.Format("Expected queue1 [InternalACDCount == 1] was [{0}]", queueInterval1.InternalACDCount));
            NUnit.Framework.Assert.IsTrue(queueInterval1.InternalACDDuration == 55, string.Format("Expected queue1 [InternalACDDuration == 55] was [{0}]", queueInterval1.InternalACDDuration));
            NUnit.Framework.Assert.IsTrue(queueInterval1.HoldACDByAgentCount == 1, string.Format("Expected queue1 [HoldACDByAgentCount == 1] was [{0}]", queueInterval1.HoldACDByAgentCount));
            NUnit.Framework.Assert.IsTrue(queueInterval1.HoldACDByAgentDuration == 10, string.Format("Expected queue1 [HoldACDByAgentDuration == 10]  was [{0}]", queueInterval1.HoldACDByAgentDuration));
            NUnit.Framework.Assert.IsTrue(queueInterval1.Offered == 1, string.Format("Expected queue1 [Offered == 1] was [{0}]", queueInterval1.Offered));
            // Time to answer for queue1 is 5, the same as agent1's ACDTimeToAns in the agent
            // validator.
            NUnit.Framework.Assert.IsTrue(queueInterval1.TotalTTAns == 5, string.Format("Expected queue1 [TotalTTAns == 5] was [{0}]", queueInterval1.TotalTTAns));
            NUnit.Framework.Assert.IsTrue(queueInterval1.TotalTalk == 55, string.Format("Expected queue1 [TotalTalk == 55] was [{0}]", queueInterval1.TotalTalk));

            // Queue2 is read at the same timestamp as queue1; both queues' calls must fall in that
            // one interval.
            var queueInterval2 = ((IntervalDataMgr)queue2.IntervalData).GetCreateInterval(date, false) as QueueByPeriodData;
            NUnit.Framework.Assert.IsTrue(queueInterval2.ACDCount == 1, string.Format("Expected queue2 [ACDCount == 1] was [{0}]", queueInterval2.ACDCount));
            NUnit.Framework.Assert.IsTrue(queueInterval2.AnsACDByAgentCount == 1, string.Format("Expected queue2 [AnsACDByAgentCount == 1] was [{0}]", queueInterval2.AnsACDByAgentCount));
            // Queue2 expects 17 answered seconds against 27 for InternalACDDuration and TotalTalk.
            // No hold figure is asserted for queue2.
            NUnit.Framework.Assert.IsTrue(queueInterval2.AnsACDByAgentDuration == 17, string.Format("Expected queue1 [AnsACDByAgentDuration == 17] was [{0}]", queueInterval2.AnsACDByAgentDuration));
            NUnit.Framework.Assert.IsTrue(queueInterval2.InternalACDCount == 1, string.Format("Expected queue2 [InternalACDCount == 1] was [{0}]", queueInterval2.InternalACDCount));
            NUnit.Framework.Assert.IsTrue(queueInterval2.InternalACDDuration == 27, string.Format("Expected queue2 [InternalACDDuration == 27] was [{0}]", queueInterval2.InternalACDDuration));
            NUnit.Framework.Assert.IsTrue(queueInterval2.Offered == 1, string.Format("Expected queue2 [Offered == 1] was [{0}]", queueInterval2.Offered));
            // Queue2's time to answer of 18 matches agent2's ACDTimeToAns, and its TotalTalk of 27
            // matches agent2's ACDDuration.
            NUnit.Framework.Assert.IsTrue(queueInterval2.TotalTTAns == 18, string.Format("Expected queue2 [TotalTTAns == 18] was [{0}]", queueInterval2.TotalTTAns));
            NUnit.Framework.Assert.IsTrue(queueInterval2.TotalTalk == 27, string.Format("Expected queue2 [TotalTalk == 27] was [{0}]", queueInterval2.TotalTalk));

            return;
        }

        /// <summary>
        /// Checks both agents for the consult and transfer scenario at the same timestamp as the
        /// queue validator above. Agent1 expects one ACD call, one outbound call of 10, and one
        /// transfer out and one transfer in. Agent2 expects a single internal ACD call of 27.
        /// </summary>
        void Q1A1_ConsultIvr_A1Transfer_Q2A2_NewRecords_AgentValidation(
            string methodName, ConvAgent agent1, ConvAgent agent2
            )
        {
            DateTime date = new DateTime(2021, 3, 31, 15, 45, 00);
            // The lookup goes through AgentByPeriod rather than IntervalData. The same cast rules
            // apply: a wrong manager type throws, and a wrong interval type leaves a null.
            var agentInterval1 = ((IntervalDataMgr)agent1.AgentByPeriod).GetCreateInterval(date, false) as AgentInterval;
            NUnit.Framework.Assert.IsTrue(agentInterval1.ACDCount == 1, string.Format("Expected agent1 [ACDCount == 1] was [{0}]", agentInterval1.ACDCount));
            NUnit.Framework.Assert.IsTrue(agentInterval1.ACDDuration == 55, string.Format("Expected agent1 [ACDDuration == 55] was [{0}]", agentInterval1.ACDDuration));
            NUnit.Framework.Assert.IsTrue(agentInterval1.ACDTimeToAns == 5, string.Format("Expected agent1 [ACDTimeToAns == 5] was [{0}]", agentInterval1.ACDTimeToAns));
            NUnit.Framework.Assert.IsTrue(agentInterval1.InternalACDCount == 1, string.Format("Expected agent1 [InternalACDCount == ] was [{0}]", agentInterval1.InternalACDCount));
            NUnit.Framework.Assert.IsTrue(agentInterval1.InternalACDDuration == 55, string.Format("Expected agent1 [InternalACDDuration == 55] was [{0}]", agentInterval1.InternalACDDuration));
            // The outbound duration of 10 equals queue1's hold duration. Both transfer counters
            // are asserted on agent1, and neither is asserted on agent2.
            NUnit.Framework.Assert.IsTrue(agentInterval1.OutCount == 1, string.Format("Expected agent1 [OutCount == 1] was [{0}]", agentInterval1.OutCount));
            NUnit.Framework.Assert.IsTrue(agentInterval1.OutDuration == 10, string.Format("Expected agent1 [OutDuration == 10] was [{0}]", agentInterval1.OutDuration));
            NUnit.Framework.Assert.IsTrue(agentInterval1.InternalOutCount == 1, string.Format("Expected agent1 [InternalOutCount == 1] was [{0}]", agentInterval1.InternalOutCount));
            NUnit.Framework.Assert.IsTrue(agentInterval1.InternalOutDuration == 10, string.Format("Expected agent1 [InternalOutDuration == 10] was [{0}]", agentInterval1.InternalOutDuration));
            NUnit.Framework.Assert.IsTrue(agentInterval1.TransOutCount == 1, string.Format("Expected agent1 [TransOutCount == 1] was [{0}]", agentInterval1.TransOutCount));
            NUnit.Framework.Assert.IsTrue(agentInterval1.TransInCount == 1, string.Format("Expected agent1 [TransInCount == 1] was [{0}]", agentInterval1.TransInCount));


            // Agent2 has no outbound or transfer assertions, so those counters are not checked for
            // this agent.
            var agentInterval2 = ((IntervalDataMgr)agent2.AgentByPeriod).GetCreateInterval(date, false) as AgentInterval;
            NUnit.Framework.Assert.IsTrue(agentInterval2.ACDCount == 1, string.Format("Expected agent2[ACDCount == 1] was [{0}]", agentInterval2.ACDCount));
            NUnit.Framework.Assert.IsTrue(agentInterval2.ACDDuration == 27, string.Format("Expected agent2[ACDDuration == 27] was [{0}]", agentInterval2.ACDDuration));
            NUnit.Framework.Assert.IsTrue(agentInterval2.ACDTimeToAns == 18, string.Format("Expected agent2[ACDTimeToAns == 18] was [{0}]", agentInterval2.ACDTimeToAns));
            NUnit.Framework.Assert.IsTrue(agentInterval2.InternalACDCount == 1, string.Format("Expected agent2[InternalACDCount == 1] was [{0}]", agentInterval2.InternalACDCount));
            NUnit.Framework.Assert.IsTrue(agentInterval2.InternalACDDuration == 27, string.Format("Expected agent2[InternalACDDuration == 27] was [{0}]", agentInterval2.InternalACDDuration));

            return;
        }

        /// <summary>
        /// Checks both agents for the scenario that MiVC_Q1A1_Unsup_Q2A2 injects. Every call here
        /// is counted as external. Agent1's ACDDuration (450) and ACDTimeToAns (36) equal queue1's
        /// TotalTalk and TotalTTAns. Agent2's 226 and 142 equal queue2's figures.
        /// </summary>
        void MiVC_Q1A1_Unsup_Q2A2_AgentValidation(
            string methodName, ConvAgent agent1, ConvAgent agent2
            )
        {
            // This validator and the matching queue validator use the same timestamp, so both read
            // the same interval.
            DateTime date = new DateTime( 2021, 03, 9, 9, 45, 00 );
            var agentInterval1 = ( (IntervalDataMgr)agent1.AgentByPeriod ).GetCreateInterval( date, false ) as AgentInterval;
            NUnit.Framework.Assert.IsTrue(agentInterval1.ACDCount == 1, string.Format("Expected queue1 [ACDCount == 1] was [{0}]", agentInterval1.ACDCount));
            NUnit.Framework.Assert.IsTrue(agentInterval1.ACDDuration == 450, string.Format("Expected queue1 [ACDDuration == 450] was [{0}]", agentInterval1.ACDDuration));
            NUnit.Framework.Assert.IsTrue(agentInterval1.ACDTimeToAns == 36, string.Format("Expected queue1 [ACDTimeToAns == 36] was [{0}]", agentInterval1.ACDTimeToAns));
            NUnit.Framework.Assert.IsTrue(agentInterval1.ExternalACDCount == 1, string.Format("Expected queue1 [ExternalACDCount == 1] was [{0}]", agentInterval1.ExternalACDCount));
            NUnit.Framework.Assert.IsTrue(agentInterval1.ExternalACDDuration == 450, string.Format("Expected queue1 [ExternalACDDuration == 450] was [{0}]", agentInterval1.ExternalACDDuration));
            // Agent1 expects one transfer out. No TransOutCount is asserted for agent2.
            NUnit.Framework.Assert.IsTrue(agentInterval1.TransOutCount == 1, string.Format("Expected queue1 [TransOutCount == 1] was [{0}]", agentInterval1.TransOutCount));

            var agentInterval2 = ( (IntervalDataMgr)agent2.AgentByPeriod ).GetCreateInterval( date, false ) as AgentInterval;
            NUnit.Framework.Assert.IsTrue(agentInterval2.ACDCount == 1, string.Format("Expected queue1 [ACDCount == 1] was [{0}]", agentInterval2.ACDCount));
            // Agent2's ACDDuration and ExternalACDDuration are both 226, equal to queue2's
            // TotalTalk and AnsACDByAgentDuration.
            NUnit.Framework.Assert.IsTrue(agentInterval2.ACDDuration == 226, string.Format("Expected queue1 [ACDDuration == 226] was [{0}]", agentInterval2.ACDDuration));
            NUnit.Framework.Assert.IsTrue(agentInterval2.ACDTimeToAns == 142, string.Format("Expected queue1 [ACDTimeToAns == 142] was [{0}]", agentInterval2.ACDTimeToAns));
            NUnit.Framework.Assert.IsTrue(agentInterval2.ExternalACDCount == 1, string.Format("Expected queue1 [ExternalACDCount == 1] was [{0}]", agentInterval2.ExternalACDCount));
            NUnit.Framework.Assert.IsTrue(agentInterval2.ExternalACDDuration == 226, string.Format("Expected queue1 [ExternalACDDuration == 226] was [{0}]", agentInterval2.ExternalACDDuration));
           
        }

        /// <summary>
        /// Checks both queues for the MiVC_Q1A1_Unsup_Q2A2 records, with one offered and answered
        /// external call each. Queue1's answered duration of 447 plus its hold of 3 gives its
        /// TotalTalk of 450.
        /// </summary>
        void MiVC_Q1A1_Unsup_Q2A2_QueueValidation(
            string methodName, ConvQueue queue1, ConvQueue queue2
            )
        {
            DateTime date = new DateTime(2021, 3, 9, 9, 45, 00);
            var queueInterval1 = ((IntervalDataMgr)queue1.IntervalData).GetCreateInterval(date, false) as QueueByPeriodData;
            NUnit.Framework.Assert.IsTrue(queueInterval1.ACDCount == 1, string.Format("Expected queue1 [ACDCount == 1] was [{0}]", queueInterval1.ACDCount));
            NUnit.Framework.Assert.IsTrue(queueInterval1.AnsACDByAgentCount == 1, string.Format("Expected queue1 [AnsACDByAgentCount == 1] was [{0}]", queueInterval1.AnsACDByAgentCount));
            // 447 answered seconds plus the 3 hold seconds asserted below equals the 450 expected
            // for TotalTalk and for agent1's ACDDuration.
            NUnit.Framework.Assert.IsTrue(queueInterval1.AnsACDByAgentDuration == 447, string.Format("Expected queue1 [AnsACDByAgentDuration == 447] was [{0}]", queueInterval1.AnsACDByAgentDuration));
            NUnit.Framework.Assert.IsTrue(queueInterval1.ExternalACDCount == 1, string.Format("Expected queue1 [ExternalACDCount == 1] was [{0}]", queueInterval1.ExternalACDCount));
            // The ExternalACDDuration figure of 52 is a separate expected value. It is not derived
            // from the talk or hold figures in this method.
            NUnit.Framework.Assert.IsTrue(queueInterval1.ExternalACDDuration == 52, string.Format("Expected queue1 [ExternalACDDuration == 52] was [{0}]", queueInterval1.ExternalACDDuration));
            NUnit.Framework.Assert.IsTrue(queueInterval1.HoldACDByAgentCount == 1, string.Format("Expected queue1 [HoldACDByAgentCount == 1] was [{0}]", queueInterval1.HoldACDByAgentCount));
            NUnit.Framework.Assert.IsTrue(queueInterval1.HoldACDByAgentDuration == 3, string.Format("Expected queue1 [HoldACDByAgentDuration == 3]  was [{0}]", queueInterval1.HoldACDByAgentDuration));
            NUnit.Framework.Assert.IsTrue(queueInterval1.Offered == 1, string.Format("Expected queue1 [Offered == 1] was [{0}]", queueInterval1.Offered));
            NUnit.Framework.Assert.IsTrue(queueInterval1.TotalTTAns == 36, string.Format("Expected queue1 [TotalTTAns == 36] was [{0}]", queueInterval1.TotalTTAns));
            NUnit.Framework.Assert.IsTrue(queueInterval1.TotalTalk == 450, string.Format("Expected queue1 [TotalTalk == 450] was [{0}]", queueInterval1.TotalTalk));

            // Queue2 expects no hold assertions. Its TotalTTAns of 142 and TotalTalk of 226 mirror
            // agent2's ACDTimeToAns and ACDDuration.
            var queueInterval2 = ((IntervalDataMgr)queue2.IntervalData).GetCreateInterval(date, false) as QueueByPeriodData;
            NUnit.Framework.Assert.IsTrue(queueInterval2.ACDCount == 1, string.Format("Expected queue2 [ACDCount == 1] was [{0}]", queueInterval2.ACDCount));
            NUnit.Framework.Assert.IsTrue(queueInterval2.AnsACDByAgentCount == 1, string.Format("Expected queue2 [AnsACDByAgentCount == 1] was [{0}]", queueInterval2.AnsACDByAgentCount));
            NUnit.Framework.Assert.IsTrue(queueInterval2.AnsACDByAgentDuration == 226, string.Format("Expected queue2 [AnsACDByAgentDuration == 226] was [{0}]", queueInterval2.AnsACDByAgentDuration));
            NUnit.Framework.Assert.IsTrue(queueInterval2.ExternalACDCount == 1, string.Format("Expected queue2 [ExternalACDCount == 1] was [{0}]", queueInterval2.ExternalACDCount));
            // ExternalACDDuration is expected as 225, while AnsACDByAgentDuration and TotalTalk
            // are expected as 226. Each field is checked against its own value.
            NUnit.Framework.Assert.IsTrue(queueInterval2.ExternalACDDuration == 225, string.Format("Expected queue2 [ExternalACDDuration == 225] was [{0}]", queueInterval2.ExternalACDDuration));
            NUnit.Framework.Assert.IsTrue(queueInterval2.Offered == 1, string.Format("Expected queue2 [Offered == 1] was [{0}]", queueInterval2.Offered));
            NUnit.Framework.Assert.IsTrue(queueInterval2.TotalTTAns == 142, string.Format("Expected queue2 [TotalTTAns == 142] was [{0}]", queueInterval2.TotalTTAns));
            NUnit.Framework.Assert.IsTrue(queueInterval2.TotalTalk == 226, string.Format("Expected queue2 [TotalTalk == 226] was [{0}]", queueInterval2.TotalTalk));

            return;
        }
    }
}
