using CloudLinkProxy.Services.CloudlinkServices.Notify;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// The proxy's one notifications WebSocket, as its status is read.
    /// </summary>
    public class NotificationsUtilityTests
    {
        [Fact]
        public void WithNoNotificationsServiceTheSocketIsReportedNotConnected()
        {
            // As Disconnect leaves it: both the config copy and the cached service cleared.
            JalreNo.Config.Notifications = null;
            NotificationsUtility.NotificationsService = null;

            Assert.False(NotificationsUtility.IsConnected());
            Assert.False(NotificationsUtility.IsConnecting());
        }
    }
}
