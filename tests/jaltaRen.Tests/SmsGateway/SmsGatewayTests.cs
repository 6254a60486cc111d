using System;
using System.Linq;
using System.Threading;
using Ninject;
using Sms.Common.Alarms;
using Sms.Common.Commands;
using Sms.Common.Exceptions;
using Sms.Common.Interfaces;
using Sms.Common.Models;
using Sms.DataLayer.Repositories;
using Sms.Gateway;
using Xunit;

namespace jaltaRen.Tests.SmsGateway
{
    /// <summary>
    /// The gateway as 327's service joins it: 355's NinjectBindings, providers found by
    /// ProviderLoader beside the assembly (Sms.Providers.Mock.dll), messages kept in 096's
    /// in-memory repository instead of the SQLite file.
    /// </summary>
    public class SmsGatewayTests
    {
        private const string Config =
            "<SmsConfiguration>" +
            "<Connection><ProviderTypeName>Mock</ProviderTypeName><PhoneNumber>+15550001</PhoneNumber><GroupId>g1</GroupId><ProcessIncoming>true</ProcessIncoming></Connection>" +
            "<Connection><ProviderTypeName>Mock</ProviderTypeName><PhoneNumber>+15550002</PhoneNumber><GroupId>g1</GroupId><ProcessIncoming>true</ProcessIncoming></Connection>" +
            "</SmsConfiguration>";

        private static IKernel CreateKernel()
        {
            var kernel = new StandardKernel(new NinjectBindings());
            kernel.Rebind<ISmsRepository>().To<InMemoryRepository>().InSingletonScope();
            kernel.Get<ISmsConnectionFactory>().LoadProviders();
            return kernel;
        }

        [Fact]
        public void ProviderLoader_finds_the_provider_plugins_beside_the_assembly()
        {
            var providers = new ProviderLoader(new ActivatorWrapper()).GetProviderTypeList(null);

            Assert.True(providers["Mock"].IsDebugProvider);
            Assert.False(providers["HttpGeneric"].IsDebugProvider);
            Assert.Contains(providers["Mock"].ConfigurableProperties, p => p.Item1 == "PhoneNumber");
        }

        [Fact]
        public void A_message_sent_to_a_mock_number_arrives_and_is_stored()
        {
            using (var kernel = CreateKernel())
            {
                var gateway = kernel.Get<ISmsGateway>();
                gateway.Start();
                gateway.LoadConfig(Config.Replace("+1555000", "+1555010"));

                Assert.True(gateway.SendOutgoingMessage(new MessageEntity { Id = "m1", From = "15550101", To = "+15550102", Body = "hi", Outgoing = true }));

                // the receiving mock publishes on the polling engine's next pulse
                var stored = Enumerable.Range(0, 50).Select(_ =>
                {
                    Thread.Sleep(100);
                    return kernel.Get<ICommandFactory>().CreateGetMessagesCommand(DateTime.MinValue, DateTime.MaxValue, 10, false).Execute();
                }).First(m => m.Any());
                gateway.Stop();
                gateway.RemoveConnections();
                Assert.Equal("hi", stored.Single().Body);
                Assert.Equal("+15550102", stored.Single().To);
            }
        }

        [Fact]
        public void Sending_from_an_unknown_number_or_to_itself_is_refused()
        {
            using (var kernel = CreateKernel())
            {
                var gateway = kernel.Get<ISmsGateway>();
                gateway.LoadConfig(Config);

                Assert.Throws<SendSmsException>(() => gateway.SendOutgoingMessage(new MessageEntity { From = "+19999", To = "+15550002" }));
                Assert.Throws<SendSmsException>(() => gateway.SendOutgoingMessage(new MessageEntity { From = "+15550001", To = "+15550001" }));
                gateway.RemoveConnections();
            }
        }

        [Fact]
        public void A_configuration_with_an_unknown_provider_raises_a_connection_alarm()
        {
            using (var kernel = CreateKernel())
            {
                var gateway = kernel.Get<ISmsGateway>();

                var error = Assert.Throws<AggregateException>(() => gateway.LoadConfig(Config.Replace("<ProviderTypeName>Mock</ProviderTypeName><PhoneNumber>+15550002", "<ProviderTypeName>Nope</ProviderTypeName><PhoneNumber>+15550002")));

                gateway.RemoveConnections();
                Assert.IsType<ConnectionCreationException>(error.InnerExceptions.Single());
                Assert.Equal("+15550002", kernel.Get<IAlarmManager>().ActiveAlarms().OfType<ConnectionCreationAlarm>().Single().Value);
            }
        }

        [Fact]
        public void Duplicate_phone_numbers_are_rejected_with_a_configuration_alarm()
        {
            using (var kernel = CreateKernel())
            {
                var gateway = kernel.Get<ISmsGateway>();

                var error = Assert.Throws<AggregateException>(() => gateway.LoadConfig(Config.Replace("+15550002", "+15550001")));

                Assert.IsType<InvalidConnectionConfigurationException>(error.InnerExceptions.Single());
                Assert.Single(kernel.Get<IAlarmManager>().ActiveAlarms().OfType<InvalidConnectionConfigurationAlarm>());
            }
        }
    }
}
