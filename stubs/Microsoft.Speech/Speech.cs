// Stand-in for the Microsoft Speech Platform server API (Microsoft.Speech.Synthesis,
// Microsoft.Speech.AudioFormat). The synthesis engine and its voices are not rebuilt: this is a
// plain stand-in for a machine where no voice is installed. PromptBuilder builds the SSML of a
// prompt; SpeechSynthesizer lists no voices, refuses to select one, and speaking fails with the
// PlatformNotSupportedException that the platform raises when no voice is installed.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Security;
using System.Text;
using Microsoft.Speech.AudioFormat;

namespace Microsoft.Speech.AudioFormat
{
    public enum EncodingFormat { Pcm = 1, ALaw = 6, ULaw = 7 }

    public class SpeechAudioFormatInfo
    {
        public SpeechAudioFormatInfo(EncodingFormat encodingFormat, int samplesPerSecond, int bitsPerSample, int channelCount,
            int averageBytesPerSecond, int blockAlign, byte[] formatSpecificData)
        {
            EncodingFormat = encodingFormat;
            SamplesPerSecond = samplesPerSecond;
            BitsPerSample = bitsPerSample;
            ChannelCount = channelCount;
            AverageBytesPerSecond = averageBytesPerSecond;
            BlockAlign = blockAlign;
        }

        public EncodingFormat EncodingFormat { get; }
        public int SamplesPerSecond { get; }
        public int BitsPerSample { get; }
        public int ChannelCount { get; }
        public int AverageBytesPerSecond { get; }
        public int BlockAlign { get; }
    }
}

namespace Microsoft.Speech.Synthesis
{
    public enum VoiceGender { NotSet, Male, Female, Neutral }
    public enum VoiceAge { NotSet, Child = 10, Teen = 15, Adult = 30, Senior = 65 }
    public enum PromptVolume { NotSet, Silent, ExtraSoft, Soft, Medium, Loud, ExtraLoud, Default }
    public enum PromptRate { NotSet, ExtraFast, Fast, Medium, Slow, ExtraSlow }
    public enum PromptEmphasis { NotSet, Strong, Moderate, None, Reduced }
    public enum SayAs { SpellOut, NumberOrdinal, NumberCardinal, Date, DayMonthYear, MonthDayYear, YearMonthDay, YearMonth, MonthYear, MonthDay, DayMonth, Year, Month, Day, Time, Time24, Time12, Telephone, Text }

    public class VoiceInfo
    {
        public CultureInfo Culture { get; internal set; }
        public string Description { get; internal set; }
        public string Id { get; internal set; }
        public string Name { get; internal set; }
    }

    public class InstalledVoice
    {
        public VoiceInfo VoiceInfo { get; internal set; }
        public bool Enabled { get; set; }
    }

    public class PromptStyle
    {
        public PromptVolume Volume { get; set; }
        public PromptRate Rate { get; set; }
        public PromptEmphasis Emphasis { get; set; }
    }

    /// <summary>Builds the SSML body of a prompt.</summary>
    public class PromptBuilder
    {
        private readonly StringBuilder mBody = new StringBuilder();
        private readonly Stack<string> mOpen = new Stack<string>();

        public CultureInfo Culture { get; set; } = CultureInfo.CurrentUICulture;

        public void AppendSsmlMarkup(string ssmlMarkup) => mBody.Append(ssmlMarkup);

        public void AppendText(string textToSpeak) => mBody.Append(SecurityElement.Escape(textToSpeak));

        public void AppendTextWithHint(string textToSpeak, SayAs sayAs)
        {
            mBody.AppendFormat("<say-as interpret-as=\"{0}\">", sayAs.ToString().ToLowerInvariant());
            AppendText(textToSpeak);
            mBody.Append("</say-as>");
        }

        public void StartStyle(PromptStyle style)
        {
            var prosody = new StringBuilder();
            if (style.Volume != PromptVolume.NotSet) prosody.AppendFormat(" volume=\"{0}\"", style.Volume.ToString().ToLowerInvariant());
            if (style.Rate != PromptRate.NotSet) prosody.AppendFormat(" rate=\"{0}\"", style.Rate.ToString().ToLowerInvariant());
            mBody.Append("<prosody").Append(prosody).Append('>');
            string close = "</prosody>";
            if (style.Emphasis != PromptEmphasis.NotSet)
            {
                mBody.AppendFormat("<emphasis level=\"{0}\">", style.Emphasis.ToString().ToLowerInvariant());
                close = "</emphasis>" + close;
            }
            mOpen.Push(close);
        }

        public void EndStyle()
        {
            if (mOpen.Count == 0) throw new InvalidOperationException("No style has been started.");
            mBody.Append(mOpen.Pop());
        }

        public string ToXml() =>
            "<speak version=\"1.0\" xmlns=\"http://www.w3.org/2001/10/synthesis\" xml:lang=\"" + Culture.Name + "\">" + mBody + "</speak>";
    }

    /// <summary>A synthesizer on a machine with no voice installed.</summary>
    public sealed class SpeechSynthesizer : IDisposable
    {
        public int Rate { get; set; }
        public int Volume { get; set; } = 100;
        public VoiceInfo Voice => throw NoVoice();

        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices() => new ReadOnlyCollection<InstalledVoice>(new InstalledVoice[0]);

        public void SelectVoice(string name) => throw new ArgumentException("Cannot set voice. No matching voice is installed or the voice was disabled.", nameof(name));

        public void SelectVoiceByHints(VoiceGender gender, VoiceAge age, int voiceAlternate, CultureInfo culture) => throw NoVoice();

        public void SetOutputToWaveFile(string path, SpeechAudioFormatInfo formatInfo) { }

        public void SetOutputToNull() { }

        public void Speak(PromptBuilder promptBuilder) => throw NoVoice();

        public void Speak(string textToSpeak) => throw NoVoice();

        public void Dispose() { }

        private static PlatformNotSupportedException NoVoice() =>
            new PlatformNotSupportedException("No voice installed on the system or none available with the current security setting.");
    }
}
