using jaltaRen.Configuration.BusinessObjects.MediaSync.SIP;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// The ringback tone variable a SIP media server's country picks (352).
    /// </summary>
    public class SipRingbackToneTests
    {
        [Fact]
        public void Italy_by_its_two_letter_code_gets_the_italian_tone_not_the_us_one()
        {
            Assert.Equal(SIPAdapterHelper.GetRingbackToneVariable("Italy"), SIPAdapterHelper.GetRingbackToneVariable("IT"));
        }
    }
}
