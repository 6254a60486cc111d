using Elderix.Routing.Elderix.Mitai;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.MiAudioLib;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// A routing port reads a caller's keypad from its MiAUDIO phone's events: each of the twelve
    /// keypad tones is its digit, any other event is no digit.
    /// </summary>
    public class ElderixHelperTests
    {
        [Theory]
        [InlineData(PF_MiAUDIO_MSG.DTMF_DIGIT_0, eDigit.ZERO)]
        [InlineData(PF_MiAUDIO_MSG.DTMF_DIGIT_STAR, eDigit.STAR)]
        [InlineData(PF_MiAUDIO_MSG.DTMF_DIGIT_POUND, eDigit.POUND)]
        [InlineData(PF_MiAUDIO_MSG.MINET_DISPLAY_CHANGED, eDigit.NOT_SET)]
        public void AKeypadToneIsItsDigitAndAnyOtherEventIsNone(PF_MiAUDIO_MSG message, eDigit digit)
        {
            Assert.Equal(digit, ElderixHelper.GetDigit(new PF_MiAUDIO_EVENT { m_MSG = message }));
        }
    }
}
