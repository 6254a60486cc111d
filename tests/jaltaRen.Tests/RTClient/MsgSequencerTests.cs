using jaltaRen.RTStream;
using Xunit;

namespace jaltaRen.Tests.RTClient
{
    /// <summary>
    /// The RT client keeps one MsgSequencer for all its connections and checks each server message's
    /// number against the one before. A reconnected server numbers its messages from 0 again.
    /// </summary>
    public class MsgSequencerTests
    {
        [Fact]
        public void A_new_connections_zero_is_taken_and_a_gap_after_it_is_reported()
        {
            var sequencer = new MsgSequencer();
            Assert.True(sequencer.VerifyIncomingSequence(41));
            Assert.True(sequencer.VerifyIncomingSequence(42));

            Assert.True(sequencer.VerifyIncomingSequence(0));
            Assert.False(sequencer.VerifyIncomingSequence(2));
        }
    }
}
