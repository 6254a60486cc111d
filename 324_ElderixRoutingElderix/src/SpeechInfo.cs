/*
 * Holds the speech settings (voice, rate, emphasis and say-as mode) used for synthesis, with the
 * voice described by culture, description, id and name. The say-as type comes from
 * Microsoft.Speech through an alias.
 */
using System.Globalization;
using SpeechSayAs = Microsoft.Speech.Synthesis.SayAs;

namespace Elderix.Routing.Elderix
{
    class SpeechInfo
    {
        public VoiceInfo Voice { get; set; }
        public SpeechRate Rate { get; set; }
        public SpeechEmphasis Emphasis { get; set; }
        public SpeechSayAs SayAs { get; set; }
    }

    sealed class VoiceInfo
    {
        public CultureInfo Culture { get; set; }
        public string Description { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
