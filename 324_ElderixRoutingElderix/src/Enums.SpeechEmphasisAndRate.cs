/*
 * Declares two speech-output setting enumerations, each with NotSet as its default zero value.
 */
namespace Elderix.Routing.Elderix
{
    internal enum SpeechEmphasis
    {
        NotSet,
        Strong,
        Moderate,
        None,
        Reduced
    }

    internal enum SpeechRate
    {
        NotSet,
        ExtraFast,
        Fast,
        Medium,
        Slow,
        ExtraSlow
    }
}
