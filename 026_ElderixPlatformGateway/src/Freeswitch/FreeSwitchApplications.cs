/*
 * Holds FreeSWITCH dialplan application names, such as bridge, park and playback, as static
 * readonly strings, so other code can refer to one shared spelling of each name instead of
 * repeating the literals.
 */
namespace Elderix.PlatformGateway.Freeswitch
{
    public class FreeSwitchApplications
    {
        public static readonly string Bridge = "bridge";
        public static readonly string DetectSpeech = "detect_speech";
        public static readonly string Export = "export";
        public static readonly string Park = "park";
        public static readonly string Playback = "playback";
        public static readonly string PlayAndDetectSpeech = "play_and_detect_speech";
        public static readonly string Set = "set";
        public static readonly string Speak = "speak";
        public static readonly string WaitForSilence = "wait_for_silence";
    }
}
