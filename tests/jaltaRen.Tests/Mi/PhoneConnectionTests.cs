using System.ServiceModel;
using jaltaRen.MiAudioLib.ServiceContracts;
using jaltaRen.Services.MiAudioServer;
using Xunit;

namespace jaltaRen.Tests.Mi
{
    /// <summary>
    /// The MiAUDIO service's phone connection answers a client that asks for the phone state
    /// before opening a phone with a fault, as its other operations do, not a plain exception.
    /// </summary>
    public class PhoneConnectionTests
    {
        [Fact]
        public void GetPhoneStateBeforeAnyPhoneIsOpenedFaults()
        {
            IPhoneConnector connection = new PhoneConnection();

            Assert.Throws<FaultException>(() => connection.GetPhoneState());
        }
    }
}
