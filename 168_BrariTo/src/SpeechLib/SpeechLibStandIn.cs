// Stand-in for the SAPI speech types that CCallContainer.SetCallComplete uses to speak an SMS.
// The Windows speech engine is not on this machine: creating a voice or a memory stream fails
// as it does where SAPI is not registered, and the caller's own catch handles it.
using System.Runtime.InteropServices;

namespace SpeechLib
{
    public interface ISpeechBaseStream
    {
    }

    public interface SpAudioFormat
    {
        SpeechAudioFormatType Type { get; set; }

        SpWaveFormatEx GetWaveFormatEx();
    }

    public interface SpWaveFormatEx
    {
        int AvgBytesPerSec { get; }
        short FormatTag { get; }
        short BitsPerSample { get; }
        short BlockAlign { get; }
        short Channels { get; }
        int SamplesPerSec { get; }
    }

    public class SpVoice : ISpeechVoice
    {
        public SpVoice()
        {
            throw SpeechEngine.NotRegistered();
        }

        public ISpeechBaseStream AudioOutputStream { get; set; }

        public int Speak(string Text, SpeechVoiceSpeakFlags Flags = SpeechVoiceSpeakFlags.SVSFDefault)
        {
            throw SpeechEngine.NotRegistered();
        }

        public bool WaitUntilDone(int msTimeout)
        {
            throw SpeechEngine.NotRegistered();
        }
    }

    public class SpMemoryStream : ISpeechMemoryStream
    {
        public SpMemoryStream()
        {
            throw SpeechEngine.NotRegistered();
        }

        public SpAudioFormat Format { get; set; }

        public object Seek(object Position, SpeechStreamSeekPositionType Origin = SpeechStreamSeekPositionType.SSSPTRelativeToStart)
        {
            throw SpeechEngine.NotRegistered();
        }
    }

    internal static class SpeechEngine
    {
        // REGDB_E_CLASSNOTREG, what COM answers for a class that is not registered.
        internal static COMException NotRegistered()
        {
            return new COMException("The SAPI speech engine is not registered on this machine.", unchecked((int)0x80040154));
        }
    }
}
