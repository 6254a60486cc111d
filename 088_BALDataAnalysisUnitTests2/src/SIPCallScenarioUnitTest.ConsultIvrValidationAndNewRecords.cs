/*
 * Asserts the queue and agent statistics that the analysis engine builds for a SIP call scenario
 * that involves two queues and two agents. The test configures the media node's dialing rules, the
 * node, both agents and both queues, and then injects recorded events keyed by its own method
 * name. It waits past the event buffer's due time, reads the conversation summary, and passes the
 * summary and the queue and agent objects to validation helpers. Those helpers fetch a single
 * fixed statistics interval and compare each counter and duration with an exact value, reporting
 * the actual value on failure.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using System.Reflection;
using System.Threading;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics;
using NUnit.Framework.Constraints;
using NUnit.Framework.Interfaces;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        #region Data Validation       
        
        /// <summary>
        /// Checks queue1 and queue2 figures for the scenario's interval, and ignores methodName.
        /// The expected values agree with each other: queue1's answered-by-agent duration 125 plus
        /// its hold duration 23 gives its TotalTalk of 148, while queue2 has no hold, so its
        /// answered duration and TotalTalk are both 102.
        /// </summary>
        private void Q1A1_ConsultIvr_Q2_A1Transfers_A2AnswersHandle_QueueValidation(string methodName, ConvQueue queue1, ConvQueue queue2)
        {
            DateTime targetInterval = new DateTime(2021, 3, 19, 13, 45, 00);

            // The result is cast with as, so if the interval is missing or of another type,
            // q1Interval is null and the next line throws a NullReferenceException instead of
            // failing an assertion.
            QueueByPeriodData q1Interval = queue1.IntervalData.GetCreateInterval(targetInterval, false) as QueueByPeriodData;
            Assert.IsTrue(q1Interval.ACDCount == 2, String.Format("Expected queue1 [ACDCount == 2] was [{0}]", q1Interval.ACDCount));
            Assert.IsTrue(q1Interval.AnsACDByAgentCount == 2, String.Format("Expected queue1 [AnsACDByAgentCount == 2] was [{0}]", q1Interval.AnsACDByAgentCount));
            Assert.IsTrue(q1Interval.AnsACDByAgentDuration == 125, String.Format("Expected queue1 [AnsACDByAgentDuration == 125] was [{0}]", q1Interval.AnsACDByAgentDuration));
            Assert.IsTrue(q1Interval.ExternalACDCount == 2, String.Format("Expected queue1 [ExternalACDCount == 2] was [{0}]", q1Interval.ExternalACDCount));
            Assert.IsTrue(q1Interval.ExternalACDDuration == 57, String.Format("Expected queue1 [ExternalACDDuration == 57] was [{0}]", q1Interval.ExternalACDDuration));
            Assert.IsTrue(q1Interval.HoldACDByAgentCount == 1, String.Format("Expected queue1 [HoldACDByAgentCount == 1] was [{0}]", q1Interval.HoldACDByAgentCount));
            Assert.IsTrue(q1Interval.HoldACDByAgentDuration == 23, String.Format("Expected queue1 [HoldACDByAgentDuration == 23]  was [{0}]", q1Interval.HoldACDByAgentDuration));
            Assert.IsTrue(q1Interval.Offered == 2, String.Format("Expected queue1 [Offered == 2] was [{0}]", q1Interval.Offered));
            Assert.IsTrue(q1Interval.ServiceCount == 2, String.Format("Expected queue1 [Service == 2] was [{0}]", q1Interval.ServiceCount));
            // TotalTTAns 11 must equal agent1's ACDTimeToAns, because agent1 answered both of
            // queue1's calls.
            Assert.IsTrue(q1Interval.TotalTTAns == 11, String.Format("Expected queue1 [TotalTTAns == 11] was [{0}]", q1Interval.TotalTTAns));
            Assert.IsTrue(q1Interval.TotalTalk == 148, String.Format("Expected queue1 [TotalTalk == 148] was [{0}]", q1Interval.TotalTalk));

            // Queue2 is checked only for a single offered and answered call, and its hold fields
            // are not asserted.
            QueueByPeriodData q2Interval = queue2.IntervalData.GetCreateInterval(targetInterval, false) as QueueByPeriodData;
            Assert.IsTrue(q2Interval.ACDCount == 1, String.Format("Expected queue2 [ACDCount == 1] was [{0}]", q2Interval.ACDCount));
            Assert.IsTrue(q2Interval.AnsACDByAgentCount == 1, String.Format("Expected queue2 [AnsACDByAgentCount == 1] was [{0}]", q2Interval.AnsACDByAgentCount));
            Assert.IsTrue(q2Interval.AnsACDByAgentDuration == 102, String.Format("Expected queue2 [AnsACDByAgentDuration == 102] was [{0}]", q2Interval.AnsACDByAgentDuration));
            Assert.IsTrue(q2Interval.ExternalACDCount == 1, String.Format("Expected queue2 [ExternalACDCount == 1] was [{0}]", q2Interval.ExternalACDCount));
            Assert.IsTrue(q2Interval.ExternalACDDuration == 37, String.Format("Expected queue2 [ExternalACDDuration == 37] was [{0}]", q2Interval.ExternalACDDuration));
            Assert.IsTrue(q2Interval.Offered == 1, String.Format("Expected queue2 [Offered == 1] was [{0}]", q2Interval.Offered));
            Assert.IsTrue(q2Interval.TotalTTAns == 26, String.Format("Expected queue2 [TotalTTAns == 26] was [{0}]", q2Interval.TotalTTAns));
            Assert.IsTrue(q2Interval.TotalTalk == 102, String.Format("Expected queue2 [TotalTalk == 102] was [{0}]", q2Interval.TotalTalk));
            

        }
        /// <summary>
        /// Checks the agent side of the same interval, and these figures must stay in step with the
        /// queue figures. Agent1's ACDDuration 148 matches queue1's TotalTalk, and agent2's
        /// ACDDuration 102 and ACDTimeToAns 26 match queue2's TotalTalk and TotalTTAns.
        /// </summary>
        private void Q1A1_ConsultIvr_Q2_A1Transfers_A2AnswersHandle_AgentValidation(string methodName, ConvAgent agent1, ConvAgent agent2)
        {
            DateTime targetInterval = new DateTime(2021, 3, 19, 13, 45, 00);
            AgentInterval a1Interval = agent1.AgentByPeriod.GetCreateInterval(targetInterval, false) as AgentInterval;
            Assert.IsTrue(a1Interval.ACDCount == 2, String.Format("Expected agent1 [ACDCount == 2] was [{0}]", a1Interval.ACDCount));
            Assert.IsTrue(a1Interval.ACDDuration == 148, String.Format("Expected agent1 [ACDDuration == 148] was [{0}]", a1Interval.ACDDuration));
            Assert.IsTrue(a1Interval.ACDTimeToAns == 11, String.Format("Expected agent1 [ACDTimeToAns == 11] was [{0}]", a1Interval.ACDTimeToAns));
            Assert.IsTrue(a1Interval.ExternalACDCount == 2, String.Format("Expected agent1 [ExternalACDCount == 2] was [{0}]", a1Interval.ExternalACDCount));
            Assert.IsTrue(a1Interval.ExternalACDDuration == 148, String.Format("Expected agent1 [ExternalACDDuration == 148] was [{0}]", a1Interval.ExternalACDDuration));
            // Agent1's single outbound leg of 22 is counted apart from its ACD work, so it is not
            // part of the 148.
            Assert.IsTrue(a1Interval.OutCount == 1, String.Format("Expected agent1 [OutCount == 1] was [{0}]", a1Interval.OutCount));
            Assert.IsTrue(a1Interval.OutDuration == 22, String.Format("Expected agent1 [OutDuration == 22] was [{0}]", a1Interval.OutDuration));
            // One transfer out and one transfer in are both expected on agent1.
            Assert.IsTrue(a1Interval.TransOutCount == 1, String.Format("Expected agent1 [TransOutCount == 1] was [{0}]", a1Interval.TransOutCount));
            Assert.IsTrue(a1Interval.TransInCount == 1, String.Format("Expected agent1 [TransInCount == 1] was [{0}]", a1Interval.TransInCount));

            // As with the queue lookup, a null interval here surfaces as an exception rather than
            // an assertion message.
            AgentInterval a2Interval = agent2.AgentByPeriod.GetCreateInterval(targetInterval, false) as AgentInterval;
            Assert.IsTrue(a2Interval.ACDCount == 1, String.Format("Expected agent2[ACDCount == 1] was [{0}]", a2Interval.ACDCount));
            Assert.IsTrue(a2Interval.ACDDuration == 102, String.Format("Expected agent2[ACDDuration == 102] was [{0}]", a2Interval.ACDDuration));
            Assert.IsTrue(a2Interval.ACDTimeToAns == 26, String.Format("Expected agent2[ACDTimeToAns == 26] was [{0}]", a2Interval.ACDTimeToAns));
            Assert.IsTrue(a2Interval.ExternalACDCount == 1, String.Format("Expected agent2[ExternalACDCount == 1] was [{0}]", a2Interval.ExternalACDCount));
            Assert.IsTrue(a2Interval.ExternalACDDuration == 102, String.Format("Expected agent2[ExternalACDDuration == 102] was [{0}]", a2Interval.ExternalACDDuration));

        }
        #endregion

        #region UnitTests        
        [Test]
        public void Q1A1_ConsultIvr_A1Transfer_Q2A2_NewRecords()
        {
            // Local numbers are 7 to 10 digits long and outbound calls use the prefix "9". These
            // values must agree with the prefix and lengths passed to UseNodeAs below.
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = (short)7;
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = (short)10;
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            fsMedia1.PBXType = jaltaRen.Configuration.BusinessObjects.SIP.PbxType.FreeSwitch;

            // Node 2 is configured with the same prefix and length bounds as the regional settings
            // above.
            UseNodeAs(2, "10.46.56.38", "9", 7, 10);
            // Agents and queues are passed by ref, so the fixture fields are replaced, and the
            // same objects are later handed to the validations.
            SetCurrentAgentAs(ref fsAgent1, "200", "200", "calling", "agent");
            SetCurrentAgentAs(ref fsAgent2, "202", "202", "answering", "agent");
            SetCurrentQueueAs(ref fsQueue1, "520", "520", true);
            SetCurrentQueueAs(ref fsQueue2, "522", "522", true);

            // The method name selects which recorded events InjectRecords loads, so renaming the
            // test changes the data it uses.
            String methodName = MethodBase.GetCurrentMethod().Name;
            InjectRecords(methodName, 2);
            // Injected events are buffered, so the test sleeps for the buffer's due time plus a
            // 300 margin before reading. Reading earlier could find the statistics not yet
            // updated.
            Thread.Sleep(fsMedia1.EventBufferDueTime + 300);

            // The conversation segments are read only after the wait, and are then passed to the
            // CDR validation.
            IEnumerable<ConversationDetailSegment> results = GetConversationSummary();
            String expectedParticipantSignature = String.Format("SIPCallScenarioUnitTests.{0}", methodName);

            // Checks the call records first, then the queue aggregates, then the agent aggregates,
            // using the objects set up by the SetCurrent calls.
            Q1A1_ConsultIvr_A1Transfer_Q2A2_NewRecords_CDRValidation(methodName, results);
            Q1A1_ConsultIvr_A1Transfer_Q2A2_NewRecords_QueueValidation(methodName, fsQueue1, fsQueue2);
            Q1A1_ConsultIvr_A1Transfer_Q2A2_NewRecords_AgentValidation(methodName, fsAgent1, fsAgent2);
        }
        #endregion UnitTests
    }
}
