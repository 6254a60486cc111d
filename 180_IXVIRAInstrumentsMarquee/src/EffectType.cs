/*
 * Lists the kinds of effect; the serializer passes one to each generated Effects.Create call.
 */
using System.Collections.Generic;

namespace IXVIRA.Instruments.Marquee
{
    public enum EffectType
    {
        ScrollLeft,
        ScrollRight,
        ScrollUp,
        ScrollDown,
        Erode,
        Stack,
        Sparkle,
        Pause,
        FadeIn,
        FadeOut,
        Strobe
    }
}
