using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// The switch's BACKGROUND_JOB event becomes a ConversationEvent whose job status is the
    /// Messaging JobStatus other parts read: the processor's Success/Failed are OK/ERROR.
    /// </summary>
    public class FreeSwitchEventProcessorTests
    {
        [Theory]
        [InlineData("+OK 8d1c", JobStatus.OK)]
        [InlineData("-ERR NO_ROUTE_DESTINATION", JobStatus.ERROR)]
        public void Background_job_reply_sets_the_job_status(string reply, JobStatus expected)
        {
            var ev = new FreeSwitchEventProcessor(
                "Event-Name: BACKGROUND_JOB\nJob-UUID: j-42\nJob-Command: originate\n" + reply).GetFsEvent();

            Assert.Equal(EventType.ThirdPartyCallAttempt, ev.EventType);
            Assert.Equal("j-42", ev.BgApiResponse.JobID);
            Assert.Equal(expected, ev.BgApiResponse.JobStatus);
        }

        /// <summary>
        /// A caller starting to speak must reach the connection's speech detection as the event it waits
        /// on, with the cause that keeps it waiting (not a recognition failure).
        /// </summary>
        [Fact]
        public void Begin_speaking_keeps_speech_detection_waiting()
        {
            var ev = new FreeSwitchEventProcessor("Event-Name: DETECTED_SPEECH\nSpeech-Type: begin-speaking\nUnique-ID: c-1\n").GetFsEvent();

            Assert.Equal(EventType.DetectSpeech, ev.EventType);
            Assert.Equal(EventCause.RecognitionStartCause, ev.Cause);
        }
    }
}
