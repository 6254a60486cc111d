using System;
using System.Threading.Tasks;
using Elderix.Routing.Common.Email;
using jaltaRen.Server.Messaging.Configuration;
using jaltaRen.Server.Messaging.Helpers;
using jaltaRen.Storage.Common.Models;
using MassTransit;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// The routing media service subscribes its EmailConsumer on the bus (349's MediaService); a
    /// NewMailAvailable published by the storage service reaches it, and it hands the mail on only
    /// once the realtime connection and the routing database are both up.
    /// </summary>
    public class EmailConsumerBusTests : IDisposable
    {
        const string Network = "email_consumer_tests";
        readonly ServiceBusHolder mRoutingBus = new ServiceBusHolder();
        readonly IServiceBus mStorageBus = ServiceBusFactory.New(c => c.Setup("msmq://localhost/email_consumer_storage", Network));
        readonly EmailConsumer mConsumer = new EmailConsumer();
        readonly TaskCompletionSource<NewMailAvailable> mHandedOn = new TaskCompletionSource<NewMailAvailable>();

        public EmailConsumerBusTests()
        {
            mConsumer.NewMailAvailable += (s, m) => mHandedOn.TrySetResult(m);
            mRoutingBus.SetupServiceBus("msmq://localhost/email_consumer_routing", Network, new object[] { mConsumer }).Wait();
        }

        public void Dispose()
        {
            mRoutingBus.Bus?.Dispose();
            mStorageBus.Dispose();
        }

        NewMailAvailable PublishMail()
        {
            var mail = new NewMailAvailable { MediaServerId = Guid.NewGuid(), MailItem = new MailItem { ConversationId = "conv-1", MessageId = "msg-1" } };
            mStorageBus.Publish(mail);
            return mail;
        }

        [Fact]
        public void New_mail_published_on_the_bus_is_handed_on_when_routing_is_ready()
        {
            mConsumer.RealtimeConnected = true;
            mConsumer.ZenvafenRoutingInitialized = true;

            var mail = PublishMail();

            Assert.True(mHandedOn.Task.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(mail.MediaServerId, mHandedOn.Task.Result.MediaServerId);
            Assert.Equal("msg-1", mHandedOn.Task.Result.MailItem.MessageId);
        }

        [Fact]
        public void New_mail_is_held_back_until_the_routing_database_is_up_and_then_retried()
        {
            mConsumer.RealtimeConnected = true;

            PublishMail();

            Assert.False(mHandedOn.Task.Wait(TimeSpan.FromSeconds(2)));
            mConsumer.ZenvafenRoutingInitialized = true;
            Assert.True(mHandedOn.Task.Wait(TimeSpan.FromSeconds(20)));
        }
    }
}
