using System;
using System.Linq;
using Elderix.Dralelio;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Services.Collector.CTI;
using Xunit;

namespace jaltaRen.Tests.Collector
{
    /// <summary>
    /// 041's CTI mappers: a switch's CSTA call event becomes the conversation event the collector hands on.
    /// </summary>
    public class CSTAEventMapperTests
    {
        [Fact]
        public void ADeliveredCallBecomesAnAlertWithItsFourDevicesInOrder()
        {
            var delivered = new CSTADeliveredEvent
            {
                Pbx = "127.0.0.1",
                Cause = "newCall",
                Connection = new CSTAConnectionID { CallID = "42", DeviceID = "2001", DevicePkey = Guid.NewGuid() },
                CalledDevice = new CSTADeviceID { DeviceID = "2001" },
                AlertingDevice = new CSTADeviceID { DeviceID = "2002" },
                CallingDevice = new CSTADeviceID { DeviceID = "5551234" },
            };

            ConversationEvent conversation = new CSTACallDeliveredEvent(delivered).ToConversationEvent();

            Assert.Equal(EventType.Delivered, conversation.EventType);
            Assert.Equal(EventCause.newCall, conversation.Cause);
            Assert.Equal("127.0.0.1", conversation.OriginatingIPAddress);
            Assert.Equal(new[] { DeviceType.CalledDevice, DeviceType.AlertingDevice, DeviceType.CallingDevice, DeviceType.LastRedirectionDevice },
                conversation.DeviceIds.Select(d => d.DeviceType).ToArray());
            // no redirection: the fourth device is there, empty
            Assert.Equal(string.Empty, conversation.DeviceIds[3].Id);
            Assert.Equal("42", conversation.ConnectionID.CallId);
            Assert.Equal(delivered.Connection.DevicePkey, conversation.ConnectionID.DevicePkey);
        }

        [Fact]
        public void ACauseOutsideTheListIsANormalOne()
        {
            var held = new CSTAHeldEvent
            {
                Cause = "notACause",
                HeldConnection = new CSTAConnectionID { CallID = "7", DeviceID = "2001" },
                HoldingDevice = new CSTADeviceID { DeviceID = "2001" },
            };

            Assert.Equal(EventCause.normal, new CSTACallHeldEvent(held).ToConversationEvent().Cause);
        }
    }
}
