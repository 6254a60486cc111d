/*
 * A bit-flag set for the Speak call, where each single flag is a distinct power of two.
 */
using System.Runtime.InteropServices;

namespace SpeechLib
{
    [TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "SpeechLib.SpeechVoiceSpeakFlags")]
    public enum SpeechVoiceSpeakFlags
    {
        SVSFDefault = 0,
        SVSFlagsAsync = 1,
        SVSFPurgeBeforeSpeak = 2,
        SVSFIsFilename = 4,
        SVSFIsXML = 8,
        SVSFIsNotXML = 16,
        SVSFPersistXML = 32,
        SVSFNLPSpeakPunc = 64,
        SVSFParseSapi = 128,
        SVSFParseSsml = 256,
        /// <summary>
        /// Shares the value 0 with SVSFDefault, so auto-detect parsing is what no parse flag means.
        /// </summary>
        SVSFParseAutodetect = 0,
        SVSFNLPMask = SVSFNLPSpeakPunc,
        SVSFParseMask = SVSFParseSsml | SVSFParseSapi,
        SVSFVoiceMask = SVSFPersistXML | SVSFIsNotXML | SVSFIsXML | SVSFIsFilename | SVSFPurgeBeforeSpeak | SVSFNLPMask | SVSFParseMask | SVSFlagsAsync,
        /// <summary>
        /// SVSFVoiceMask ORs every flag from 1 to 256, giving 511. Its complement, −512, marks all
        /// the higher bits as unused.
        /// </summary>
        SVSFUnusedFlags = ~SVSFVoiceMask
    }
}
