using Elderix.RenvoVik.Models;
using jaltaRen.Lookup;
using Xunit;
using MediaType = Elderix.DralelioConfig.Models.MediaType;

namespace jaltaRen.Tests.WebApi
{
    public class RenvoVikModelExtensionsTests
    {
        [Fact]
        public void AMediaServerTypeGivesTheMediaTypeTheControllersFilterOn()
        {
            // CallbackController keeps the queues whose media server maps to a non-voice media type.
            Assert.Equal(MediaType.Sms, NodeTypes.SMSServer.ToMediaType());
            Assert.Equal(MediaType.Voice, NodeTypes.Unknown.ToMediaType());
        }
    }
}
