using System;
using System.Collections.Concurrent;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Helpers;
using MassTransit;
using Xunit;

namespace jaltaRen.Tests.Messaging
{
    /// <summary>
    /// A publish made through ServiceBusHolder from a values object for a message type reaches the
    /// consumers of that type, whether the holder queued it before SetBus or got it afterwards.
    /// </summary>
    public class ServiceBusHolderTests : IDisposable
    {
        readonly IServiceBus mBus = ServiceBusFactory.New(c =>
        {
            c.ReceiveFrom("msmq://localhost/holder_tests");
            c.SetNetwork("holder_tests");
        });

        public void Dispose()
        {
            mBus.Dispose();
        }

        [Fact]
        public void A_values_publish_reaches_the_consumers_of_its_type_before_and_after_SetBus()
        {
            var received = new BlockingCollection<EmployeeAcdLogout>();
            mBus.SubscribeHandler<EmployeeAcdLogout>(m => received.Add(m));
            var holder = new ServiceBusHolder();
            var queued = Guid.NewGuid();
            var direct = Guid.NewGuid();

            holder.Publish<EmployeeAcdLogout>(new { EmployeeId = queued });
            holder.SetBus(mBus);
            holder.Publish<EmployeeAcdLogout>(new { EmployeeId = direct });

            EmployeeAcdLogout first, second;
            Assert.True(received.TryTake(out first, TimeSpan.FromSeconds(10)));
            Assert.True(received.TryTake(out second, TimeSpan.FromSeconds(10)));
            var ids = new[] { first.EmployeeId, second.EmployeeId };
            Assert.Contains(queued, ids);
            Assert.Contains(direct, ids);
        }
    }
}
