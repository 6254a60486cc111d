/*
 * Gathers the expiry-related pieces of the conversation tracker: a handler signature for an
 * expired conversation, a check that pairs one call's last event with another call's current
 * event, and static state shared by every tracker instance. The static state is a fixed dial
 * string, a GUID pattern, a test flag, a settings object, a lock object and a struct of
 * per-channel limits in seconds.
 */
using Elderix.PlatformGateway.Messaging;
using System.Text.RegularExpressions;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    public partial class ConversationTracker
    {


        /// <summary>
        /// Handlers receive the sender and the ConvMetadata of the conversation being reported.
        /// </summary>
        public delegate void ConvExpiredEventHandler(object sender, ConvMetadata call);


        /// <summary>
        /// This boolean denotes whether or not the call was work timer end or cancel
        /// </summary>
        /// <param name="suspectCustCall"></param>
        /// <param name="call"></param>
        /// <returns></returns>
        private bool isWorktimerEndOrCancel(ConvMetadata suspectCustCall, ConvMetadata call)
        {
            // Returns true when each side is in one of two end states, WAIT with ReasonClear or
            // ENDED with ReasonNoAnswer, in any of the four pairings. For example, a suspect last
            // event of ENDED/ReasonNoAnswer with a current event of WAIT/ReasonClear matches,
            // while any other type or cause on either side falls through to false. LastEvent and
            // CurrentEvent are read without null checks.
            if ((suspectCustCall.LastEvent.EventType == EventType.WAIT)
                       && (suspectCustCall.LastEvent.EventCause == EventCause.ReasonClear)
                       && (call.CurrentEvent.EventType == EventType.WAIT)
                       && (call.CurrentEvent.EventCause == EventCause.ReasonClear))
            {

                return true;
            }
            if ((suspectCustCall.LastEvent.EventType == EventType.ENDED)
                 && (suspectCustCall.LastEvent.EventCause == EventCause.ReasonNoAnswer)
                 && (call.CurrentEvent.EventType == EventType.WAIT)
                 && (call.CurrentEvent.EventCause == EventCause.ReasonClear))
            {
                return true;
            }
            if ((suspectCustCall.LastEvent.EventType == EventType.WAIT)
                       && (suspectCustCall.LastEvent.EventCause == EventCause.ReasonClear)
                       && (call.CurrentEvent.EventType == EventType.ENDED)
                       && (call.CurrentEvent.EventCause == EventCause.ReasonNoAnswer))
            {

                return true;
            }
            if ((suspectCustCall.LastEvent.EventType == EventType.ENDED)
                       && (suspectCustCall.LastEvent.EventCause == EventCause.ReasonNoAnswer)
                       && (call.CurrentEvent.EventType == EventType.ENDED)
                       && (call.CurrentEvent.EventCause == EventCause.ReasonNoAnswer))
            {

                return true;
            }
            return false;
        }


        public static readonly string FastTake = "*88";
        /// <summary>
        /// Accepts the 8-4-4-4-12 hex form, bare or in a matching pair of braces; one brace
        /// without the other does not match.
        /// </summary>
        private static readonly Regex isGuid =
    new Regex(@"^(\{){0,1}[0-9a-fA-F]{8}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{12}(?(1)\})$",
        RegexOptions.Compiled);

        /// <summary>
        /// Being static and writable, this flag affects every tracker in the process at once.
        /// </summary>
        public static bool IsUnitTestRunning = false;
        private static Statistics.GlobalStats.SMSettings settings = new Statistics.GlobalStats.SMSettings();
        /// <summary>
        /// Static, so one lock object is shared by all tracker instances rather than one per
        /// tracker.
        /// </summary>
        private static object locker = new object();
        /// <summary>
        /// As a struct, each copy carries its own six limits, and an unset limit reads as zero.
        /// </summary>
        public struct StaleCallLimitsInSecondsStruct
        {
            public int Voice { get; set; }
            public int Email { get; set; }
            public int SMS { get; set; }
            public int OpenMedia { get; set; }
            public int Chat { get; set; }
            public int SIP { get; set; }
        }
    }
}
