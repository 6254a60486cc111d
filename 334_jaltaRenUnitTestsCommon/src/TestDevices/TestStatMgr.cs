/*
 * Statistic manager for tests that swaps in a collecting voice stat stream and exposes the
 * conversation segments it has recorded.
 */
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.UnitTests.Common.TestDevices
{
    public class TestStatMgr : StatisticMgr
    {
        public TestStatMgr()
        {
            // This runs after the base constructor, so it replaces whatever stream StatisticMgr
            // assigned there.
            VoiceDeviceStatStream = new DataCollectingVoiceStatStream();
        }

        public IEnumerable<ConversationDetailSegment> GetConversationSummary()
        {
            // If VoiceDeviceStatStream later holds another type, the as cast gives null and this
            // call throws NullReferenceException.
            return (VoiceDeviceStatStream as DataCollectingVoiceStatStream).GetConversationSummary();
        }
    }
}
