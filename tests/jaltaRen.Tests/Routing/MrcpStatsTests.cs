using System;
using Elderix.MRCP;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// Each MRCP client counts its recognitions and speeches by outcome and reports them per
    /// resource; the platform's report sums the clients.
    /// </summary>
    public class MrcpStatsTests
    {
        [Fact]
        public void ARecognizersOutcomesAreCountedUnderTheirReportFieldsAndLeaveTheSynthesiserAlone()
        {
            var stats = new MRCPStats("port 1");
            stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.Requested);
            stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.Requested);
            stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.Requested);
            stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.Timeout);
            stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.SessionForcedTerminated);
            stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.Completed);

            string recognizer = stats.GetCurrentStats(MrcpStatsRequestTypes.Recognizer);
            Assert.Contains("RECOGNIZE Requests: Total[3] Failed[0] Denied[0] Timed-Out[1] SessTerminated[1]  Stopped[0] Completed[1]", recognizer);
            Assert.Contains("SPEAK Requests: Total[0] Failed[0] Denied[0] Timed-Out[0] SessTerminated[0] Stopped[0] Completed[0] Last request [N/A]",
                stats.GetCurrentStats(MrcpStatsRequestTypes.Synthesiser));
        }

        [Fact]
        public void ThePlatformReportSumsTheClientsAndKeepsTheLaterRequest()
        {
            var first = new MRCPStats("port 1");
            var second = new MRCPStats("port 2");
            first.UpdateRequest(MrcpStatsRequestTypes.Synthesiser, MrcpStatsRequests.Requested);
            second.UpdateRequest(MrcpStatsRequestTypes.Synthesiser, MrcpStatsRequests.Requested);
            second.UpdateRequest(MrcpStatsRequestTypes.Synthesiser, MrcpStatsRequests.Timeout);
            first.TtsLastRequestDateTime = new DateTime(2020, 1, 1, 10, 5, 0);
            second.TtsLastRequestDateTime = new DateTime(2020, 1, 1, 10, 0, 0);

            var total = MRCPStats.Accumulate(first, second);

            Assert.Equal(2, total.TtsReqSpeakCount);
            Assert.Equal(1, total.TtsSpeakStartTimedoutCount);
            Assert.Equal(new DateTime(2020, 1, 1, 10, 5, 0), total.TtsLastRequestDateTime);
        }
    }
}
