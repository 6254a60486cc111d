/*
 * Setup for classification-code flush tests whose ACD records also belong to a queue. PostInit
 * repeats the agent fixture's call setup but creates no agent interval, and PreDBLoad registers no
 * extra account code. GetACDRecord builds on the base stub.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using Rhino.Mocks;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    [TestFixture]
    public class FlushQueueClassificationCodeTests : FlushClassificationCodeRecordBase
    {
        private CallInfoMgr callInfoManager;

        protected override void PreDBLoad()
        {
        }
        public override void PostInit()
        {
            base.PostInit();
            m_stats.VoiceDeviceStatStream = new TestingVoiceDeviceStatStream();
            callInfoManager = new CallInfoMgr(m_stats);
            callInfo = new TestingCallInfo(callInfoManager);
        }
        
        protected override IACDRecord GetACDRecord(Statistics.Agents.VoiceAgent voiceAgent)
        {
            IACDRecord record = base.GetACDRecord(voiceAgent);
            // Adds the queue that m_stats returns for "1" and "P100" on top of the base record's
            // stubs.
            record.Stub(a => a.Queue).Return(m_stats.GetQueue("1", "P100"));
            return record;
        }
    }
}
