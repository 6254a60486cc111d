/*
 * Numbers the audio formats a speech stream can use, in fixed blocks. Each block lists its sample
 * rates in ascending order. Stereo always directly follows mono where both exist, so a caller can
 * compute a value from the rate and layout.
 */
using System.Runtime.InteropServices;

namespace SpeechLib
{
    [TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "SpeechLib.SpeechAudioFormatType")]
    public enum SpeechAudioFormatType
    {
        /// <summary>
        /// The negative default and 0 to 3 are special cases that are not tied to a sample rate.
        /// </summary>
        SAFTDefault = -1,
        SAFTNoAssignedFormat = 0,
        SAFTText = 1,
        SAFTNonStandardFormat = 2,
        SAFTExtendedAudioFormat = 3,
        /// <summary>
        /// The range 4 to 39 holds four entries per rate, ordered as 8-bit mono, 8-bit stereo,
        /// 16-bit mono and 16-bit stereo. For example, 48 kHz is the ninth rate, so its block
        /// starts at 4 + 8 × 4 = 36, and 16-bit stereo is 39.
        /// </summary>
        SAFT8kHz8BitMono = 4,
        SAFT8kHz8BitStereo = 5,
        SAFT8kHz16BitMono = 6,
        SAFT8kHz16BitStereo = 7,
        SAFT11kHz8BitMono = 8,
        SAFT11kHz8BitStereo = 9,
        SAFT11kHz16BitMono = 10,
        SAFT11kHz16BitStereo = 11,
        SAFT12kHz8BitMono = 12,
        SAFT12kHz8BitStereo = 13,
        SAFT12kHz16BitMono = 14,
        SAFT12kHz16BitStereo = 15,
        SAFT16kHz8BitMono = 16,
        SAFT16kHz8BitStereo = 17,
        SAFT16kHz16BitMono = 18,
        SAFT16kHz16BitStereo = 19,
        SAFT22kHz8BitMono = 20,
        SAFT22kHz8BitStereo = 21,
        SAFT22kHz16BitMono = 22,
        SAFT22kHz16BitStereo = 23,
        SAFT24kHz8BitMono = 24,
        SAFT24kHz8BitStereo = 25,
        SAFT24kHz16BitMono = 26,
        SAFT24kHz16BitStereo = 27,
        SAFT32kHz8BitMono = 28,
        SAFT32kHz8BitStereo = 29,
        SAFT32kHz16BitMono = 30,
        SAFT32kHz16BitStereo = 31,
        SAFT44kHz8BitMono = 32,
        SAFT44kHz8BitStereo = 33,
        SAFT44kHz16BitMono = 34,
        SAFT44kHz16BitStereo = 35,
        SAFT48kHz8BitMono = 36,
        SAFT48kHz8BitStereo = 37,
        SAFT48kHz16BitMono = 38,
        SAFT48kHz16BitStereo = 39,
        /// <summary>
        /// Stands alone between the PCM blocks and the compressed blocks.
        /// </summary>
        SAFTTrueSpeech_8kHz1BitMono = 40,
        /// <summary>
        /// A-law (41 to 48), µ-law (49 to 56) and ADPCM (57 to 64) each use the rates 8, 11, 22 and
        /// 44 kHz, with a mono/stereo pair per rate.
        /// </summary>
        SAFTCCITT_ALaw_8kHzMono = 41,
        SAFTCCITT_ALaw_8kHzStereo = 42,
        SAFTCCITT_ALaw_11kHzMono = 43,
        SAFTCCITT_ALaw_11kHzStereo = 44,
        SAFTCCITT_ALaw_22kHzMono = 45,
        SAFTCCITT_ALaw_22kHzStereo = 46,
        SAFTCCITT_ALaw_44kHzMono = 47,
        SAFTCCITT_ALaw_44kHzStereo = 48,
        SAFTCCITT_uLaw_8kHzMono = 49,
        SAFTCCITT_uLaw_8kHzStereo = 50,
        SAFTCCITT_uLaw_11kHzMono = 51,
        SAFTCCITT_uLaw_11kHzStereo = 52,
        SAFTCCITT_uLaw_22kHzMono = 53,
        SAFTCCITT_uLaw_22kHzStereo = 54,
        SAFTCCITT_uLaw_44kHzMono = 55,
        SAFTCCITT_uLaw_44kHzStereo = 56,
        SAFTADPCM_8kHzMono = 57,
        SAFTADPCM_8kHzStereo = 58,
        SAFTADPCM_11kHzMono = 59,
        SAFTADPCM_11kHzStereo = 60,
        SAFTADPCM_22kHzMono = 61,
        SAFTADPCM_22kHzStereo = 62,
        SAFTADPCM_44kHzMono = 63,
        SAFTADPCM_44kHzStereo = 64,
        /// <summary>
        /// GSM 6.10 has only mono entries at those same four rates, which gives 65 to 68.
        /// </summary>
        SAFTGSM610_8kHzMono = 65,
        SAFTGSM610_11kHzMono = 66,
        SAFTGSM610_22kHzMono = 67,
        SAFTGSM610_44kHzMono = 68,
    }
}
