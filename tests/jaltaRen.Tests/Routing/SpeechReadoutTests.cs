using System.Linq;
using Elderix.Routing.Common.Speech;
using jaltaRen.Common;
using jaltaRen.Lookup;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// Numbers and durations are read back as a list of recorded prompt files.
    /// </summary>
    public class SpeechReadoutTests
    {
        [Fact]
        public void ARoundedWholeHourIsReadWithoutAnExtraMinute()
        {
            var prompts = new TextToSpeechProvider().ConvertTime(7200, Languages.English_UnitedStates, true, false);

            Assert.Equal(new[] { "2.wav", "hours.wav" }, prompts.Select(p => p.Filename).ToArray());
        }

        [Fact]
        public void FiveMillionIsReadInRussianWithItsMillionsWord()
        {
            var prompts = new TextToSpeechProvider().ConvertNumber(5000000, Languages.Russian_Russia, ePFGender.None, false);

            Assert.Equal(new[] { "5.wav", "millions_2.wav" }, prompts.Select(p => p.Filename).ToArray());
        }

        [Fact]
        public void AMaskedItalianHundredIsReadWithEveryClipMasked()
        {
            var prompts = new TextToSpeechProvider().ConvertNumber(100, Languages.Italian_Italy, ePFGender.None, true);

            Assert.All(prompts, p => Assert.True(p.IsMasked));
        }

        [Fact]
        public void AMaskedRussianNumberIsReadWithEveryClipMasked()
        {
            var prompts = new TextToSpeechProvider().ConvertNumber(2345, Languages.Russian_Russia, ePFGender.None, true);

            Assert.All(prompts, p => Assert.True(p.IsMasked));
        }

        [Fact]
        public void AMaskedDecimalIsReadWithEveryDigitMasked()
        {
            var prompts = new TextToSpeechProvider().ConvertNumber(12.25, Languages.English_UnitedStates, ePFGender.None, true);

            Assert.All(prompts, p => Assert.True(p.IsMasked));
        }

        [Fact]
        public void ASixDigitDutchNumberIsReadWithDutchClipsOnly()
        {
            var prompts = new TextToSpeechProvider().ConvertNumber(300456, Languages.Dutch_TheNetherlands, ePFGender.None, false);

            Assert.All(prompts, p => Assert.Equal(Languages.Dutch_TheNetherlands, p.Language));
        }
    }
}
