/*
 * Plain data holders describing how text is to be spoken: a voice (culture, description, id, name)
 * plus rate, emphasis and say-as settings, with no behaviour.
 */
using System.Globalization;

namespace Elderix.PlatformGateway.Speech
{
    public class SpeechInfo
    {
        public VoiceInfo Voice { get; set; }
        public SpeechRate Rate { get; set; }
        public SpeechEmphasis Emphasis { get; set; }
        public SpeechSayAs SayAs { get; set; }
    }

    public sealed class VoiceInfo
    {
        public CultureInfo Culture { get; set; }
        public string Description { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
