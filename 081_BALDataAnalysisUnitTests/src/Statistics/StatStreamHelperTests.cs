/*
 * Checks that StatStreamHelper.FlushUnansweredOutboundCall returns true for an outbound call that
 * the parser reports as unanswered, when the call's media server is set to credit non-answered
 * outbound calls, using Rhino Mocks stubs for every collaborator.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using Rhino.Mocks;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    /// <summary>
    /// Tests for StatStreamHelper
    /// </summary>
    public class StatStreamHelperTests
    {
        /// <summary>
        /// Test FlushUnansweredOutboundCall
        /// </summary>
        [Test]
        public void FlushUnansweredOutboundCall_UnansweredCallAndMediaServerIsSetToCreditUnanswered_ReturnTrue()
        {
            // arrange
            var statisticMgr = MockRepository.GenerateStub<StatisticMgr>();
            var mediaServer = MockRepository.GenerateStub<VoiceMediaServer>(System.Guid.NewGuid(), "1", "MediaName", statisticMgr);
            // This flag, together with the unanswered and outbound stubs below, makes up the case
            // that should return true.
            mediaServer.CreditNonAnsweredOutboundCalls = true;
            var parser = MockRepository.GenerateStub<ISMDRParser>();
            parser.Stub(p => p.IsAnsweredCall).Return(false);
            var smdrRecord = MockRepository.GenerateStub<ISMDRRecord>();
            smdrRecord.Stub(r => r.IsOutboundCall).Return(true);
            smdrRecord.Stub(r => r.Media).Return(mediaServer);
            // Parser is assigned rather than stubbed, because a generated stub keeps property
            // values set on it.
            smdrRecord.Parser = parser;

            // assert
            Assert.That(StatStreamHelper.FlushUnansweredOutboundCall(smdrRecord));

        }

    }
}
