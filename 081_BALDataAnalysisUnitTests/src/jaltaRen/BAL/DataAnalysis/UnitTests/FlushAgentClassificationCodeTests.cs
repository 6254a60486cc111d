/*
 * Checks how flushing classification codes on a call credits each agent's interval statistics.
 * PostInit builds a fresh call context for each test: the agent's interval for today, a testing
 * stat stream, a CallInfoMgr, and a TestingCallInfo stored in the inherited callInfo field that
 * the base-class event builders bind to. Each test adds ACD events for one or two agents, adds
 * classification codes tied to an agent, calls FlushClassificationCodes, and then reads the
 * counters on each agent's interval. The cases cover a single agent, an agent on the call who
 * entered no code, distinct codes, a shared code and a repeated entry by one agent.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using System;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    [TestFixture]
    public class FlushAgentClassificationCodeTests : FlushClassificationCodeRecordBase
    {
        /// <summary>
        /// The first agent's interval for today, fetched in PostInit; the assertions read its
        /// counters after the flush.
        /// </summary>
        private VoiceAgentInterval vaInterval;
        private CallInfoMgr callInfoManager;
        
        protected override void PreDBLoad()
        {
            // Registers code "124" before the database load, so that GetAccCode in the
            // distinct-codes test can resolve it as a second code.
            yf.AddAccountCode(Global.YoursiteDS, "124", true);
        }
        public override void PostInit()
        {
            // Runs first so that agent and m_stats are ready before they are used below.
            base.PostInit();
            vaInterval = agent.AgentByPeriod.GetCreateAgentInterval(DateTime.Today);
            // Set before the manager is built from m_stats.
            m_stats.VoiceDeviceStatStream = new TestingVoiceDeviceStatStream();
            callInfoManager = new CallInfoMgr(m_stats);
            // Must be assigned before GetACDEvent or GetSMDRAnswerEvent, because both pass
            // callInfo into the event constructors.
            callInfo = new TestingCallInfo(callInfoManager);
        }
        
        [Test]
        public void AgentEntersClassificationCode_VoiceAgentIntervalGetsPeg()
        {
            IACDRecord acdRecord = GetACDRecord(agent);
            ACDCallEvent ace = GetACDEvent(acdRecord);
            callInfo.AddCallEvent(ace);  
            // Adds an answered-call event for the same agent, dated today, on top of the ACD
            // event.
            var smdrRecord = GetSMDRAnswerEvent(DateTime.Today, agent);
            callInfo.AddCallEvent(smdrRecord);
            // Ties the code to the first agent on extn through mediaServer1, which is the agent
            // the flush should credit.
            callInfo.AddClassificationCode(classificationCode, DateTime.Today, extn, agent, mediaServer1);
            ((TestingCallInfo)callInfo).FlushClassificationCodes();
            // One ACD call with one code entered by its agent is expected to add exactly one to
            // the with-account-code ACD count.
            Assert.AreEqual(1, vaInterval.ACDCountWithAccountCode);
        }
        [Test]
        public void TwoAgentsOnCall_OneEntersClassificationCode_OnlyEnteringAgentGetsPeg()
        {
            // PostInit creates only the first agent's interval, so the second agent's interval is
            // fetched here for today.
            var vaInterval2 = agent2.AgentByPeriod.GetCreateAgentInterval(DateTime.Today);
            IACDRecord acdRecord1 = GetACDRecord(agent);
            ACDCallEvent ace1 = GetACDEvent(acdRecord1);
            callInfo.AddCallEvent(ace1);  
            IACDRecord acdRecord2 = GetACDRecord(agent2);
            ACDCallEvent ace2 = GetACDEvent(acdRecord2);
            callInfo.AddCallEvent(ace2);  
            callInfo.AddClassificationCode(classificationCode, DateTime.Today, extn, agent, mediaServer1);
            ((TestingCallInfo)callInfo).FlushClassificationCodes();
            Assert.AreEqual(1, vaInterval.InboundAccountCodesCount);
            // The second agent was on the call but entered no code, so its count is expected to
            // stay at zero.
            Assert.AreEqual(0, vaInterval2.InboundAccountCodesCount);
        }
        [Test]
        public void TwoDifferentClassificationCodesTwoAgents_BothAgentsGetOnePeg()
        {
            var vaInterval2 = agent2.AgentByPeriod.GetCreateAgentInterval(DateTime.Today);
            // The "as" cast gives null if the code returned is not a VoiceAccCode.
            var classificationCode2 = m_stats.GetAccCode("124", Guid.Empty) as VoiceAccCode;
            IACDRecord acdRecord1 = GetACDRecord(agent);
            ACDCallEvent ace1 = GetACDEvent(acdRecord1);
            callInfo.AddCallEvent(ace1);  
            IACDRecord acdRecord2 = GetACDRecord(agent2);
            ACDCallEvent ace2 = GetACDEvent(acdRecord2);
            callInfo.AddCallEvent(ace2);
            callInfo.AddClassificationCode(classificationCode, DateTime.Today, extn, agent, mediaServer1);
            // Each agent enters its own code from its own extension and media server.
            callInfo.AddClassificationCode(classificationCode2, DateTime.Today, extn2, agent2, mediaServer2);
            ((TestingCallInfo)callInfo).FlushClassificationCodes();
            Assert.AreEqual(1, vaInterval.InboundAccountCodesCount);
            Assert.AreEqual(1, vaInterval2.InboundAccountCodesCount);
        }
        [Test]
        public void TwoAgentsEnterSameClassificationCode_BothAgentsGetOnePeg()
        {
            var vaInterval2 = agent2.AgentByPeriod.GetCreateAgentInterval(DateTime.Today);
            IACDRecord acdRecord1 = GetACDRecord(agent);
            ACDCallEvent ace1 = GetACDEvent(acdRecord1);
            callInfo.AddCallEvent(ace1);  
            IACDRecord acdRecord2 = GetACDRecord(agent2);
            ACDCallEvent ace2 = GetACDEvent(acdRecord2);
            callInfo.AddCallEvent(ace2);
            callInfo.AddClassificationCode(classificationCode, DateTime.Today, extn, agent, mediaServer1);
            // The same code object again, but from a different extension, agent and media server,
            // so it counts separately for the second agent.
            callInfo.AddClassificationCode(classificationCode, DateTime.Today, extn2, agent2, mediaServer2);
            ((TestingCallInfo)callInfo).FlushClassificationCodes();
            Assert.AreEqual(1, vaInterval.InboundAccountCodesCount, "First agent should get a peg");
            Assert.AreEqual(1, vaInterval2.InboundAccountCodesCount, "Second agent should get a peg");
        }
        
        [Test]
        public void OneAgentEntersSameClassificationCodeTwice_AgentGetOnePeg()
        {
            IACDRecord acdRecord1 = GetACDRecord(agent);
            ACDCallEvent ace1 = GetACDEvent(acdRecord1);
            callInfo.AddCallEvent(ace1);  
            callInfo.AddClassificationCode(classificationCode, DateTime.Today, extn, agent, mediaServer1);
            // The identical entry repeated by the same agent; the expected count of 1 means the
            // repeat must not add a second peg.
            callInfo.AddClassificationCode(classificationCode, DateTime.Today, extn, agent, mediaServer1);
            ((TestingCallInfo)callInfo).FlushClassificationCodes();
            Assert.AreEqual(1, vaInterval.InboundAccountCodesCount);
        }
    }
}
