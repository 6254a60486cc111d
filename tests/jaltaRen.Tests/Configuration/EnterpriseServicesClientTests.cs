using System;
using System.ServiceModel.Channels;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// The enterprise services' client side (352): chat messages, change filters and the proxy
    /// watchdog, given plain values a client or its configuration holds.
    /// </summary>
    public class EnterpriseServicesClientTests
    {
        [Fact]
        public void Chat_message_made_from_text_can_be_cloned()
        {
            var message = new ChatMessage(Guid.NewGuid(), "Hello");

            var clone = (ChatMessage)message.Clone();

            Assert.Equal("Hello", clone.Text);
        }

        [Fact]
        public void Filter_with_two_spaces_before_and_checks_the_second_term()
        {
            FilterExpression filter;
            Assert.True(FilterExpression.TryParse("[Name] = \"Queue 1\"  & [DeviceType] = \"Agent\"", out filter));
            var change = new EntityDataChange { Name = "Queue 1", DeviceType = "Queue" };

            Assert.False(filter.Evaluate(change));
        }

        [Fact]
        public void Watchdog_takes_a_binding_with_an_infinite_receive_timeout()
        {
            var binding = new CustomBinding { ReceiveTimeout = TimeSpan.MaxValue };

            ServiceProxyWatchDog.Instance.ConfigureWithDefaultInterval(binding);

            Assert.True(ServiceProxyWatchDog.Instance.Interval > 0);
        }
    }
}
