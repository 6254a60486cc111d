using System;
using System.Runtime.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Forecasting;
using Xunit;

namespace jaltaRen.Tests.Forecasting
{
    // 087's device list for a forecast: GetForecastingDevices offers a queue only when its node
    // type fits the picked device type (dialer queues are node type 14). The accessor is made
    // without its constructor, which would log in to the server.
    public class ServerAccessorTests
    {
        [Fact]
        public void DialerOffersOnlyDialerQueues()
        {
            var accessor = (ServerAccessor)FormatterServices.GetUninitializedObject(typeof(ServerAccessor));

            Assert.True(accessor.isCorrectType(EDeviceType.Dialer, 14));
            Assert.False(accessor.isCorrectType(EDeviceType.Dialer, 1));
            Assert.False(accessor.isCorrectType(EDeviceType.eVoice, 14));
        }

        // Over remoting with no reachable forecasting server the save fails; ExportForecasting
        // must hear of it rather than take the forecast as stored.
        [Fact]
        public void FailedRemotingSaveReachesTheCaller()
        {
            var accessor = (ServerAccessor)FormatterServices.GetUninitializedObject(typeof(ServerAccessor));

            Assert.ThrowsAny<Exception>(() => accessor.StoreForecastData(new DSForecasting()));
        }
    }
}
