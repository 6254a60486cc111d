using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Ninject;
using Sms.Common.Commands;
using Sms.Common.Exceptions;
using Sms.Common.Helpers;
using Sms.Common.Interfaces;
using Sms.Common.Models;
using Sms.DataLayer.Repositories;
using Sms.Gateway;
using Sms.Providers.ProgrammableMock;
using Sms.Providers.Twilio;
using Twilio.Rest.Api.V2010.Account;
using Xunit;

namespace jaltaRen.Tests.SmsGateway
{
    /// <summary>
    /// The Twilio (215) and programmable mock (238) plug-ins, found by 355's ProviderLoader beside
    /// the assembly as the SMS service finds them.
    /// </summary>
    public class SmsProviderPluginTests
    {
        private static IKernel CreateKernel()
        {
            var kernel = new StandardKernel(new NinjectBindings());
            kernel.Rebind<ISmsRepository>().To<InMemoryRepository>().InSingletonScope();
            kernel.Get<ISmsConnectionFactory>().LoadProviders();
            return kernel;
        }

        [Fact]
        public void ProviderLoader_finds_twilio_and_the_debug_only_programmable_mock()
        {
            var providers = new ProviderLoader(new ActivatorWrapper()).GetProviderTypeList(null);

            Assert.False(providers["Twilio"].IsDebugProvider);
            Assert.Contains(providers["Twilio"].ProviderPropertyTypeList, t => t == typeof(TwilioClientWrapper));
            Assert.Contains(providers["Twilio"].ConfigurableProperties, p => p.Item1 == "AccountSid" && p.Item2 == "Account SID");
            Assert.True(providers["ProgrammableMock"].IsDebugProvider);
        }

        [Fact]
        public void A_programmed_message_arrives_at_its_number_and_is_stored()
        {
            const string config =
                "<SmsConfiguration><Connection><ProviderTypeName>ProgrammableMock</ProviderTypeName><PhoneNumber>+15550201</PhoneNumber>" +
                "<GroupId>g1</GroupId><ProcessIncoming>true</ProcessIncoming><MessageList><Messages>" +
                "<Message><Id>pm1</Id><Body>programmed</Body><FromNumber>+15559999</FromNumber><TimeToSend>00:00:00.100</TimeToSend></Message>" +
                "</Messages></MessageList></Connection></SmsConfiguration>";
            using (var kernel = CreateKernel())
            {
                var gateway = kernel.Get<ISmsGateway>();
                gateway.Start();
                gateway.LoadConfig(config);

                Assert.True(gateway.SendOutgoingMessage(new MessageEntity { Id = "o1", From = "+15550201", To = "+15557777", Body = "out", Outgoing = true }));
                var stored = Enumerable.Range(0, 50).Select(_ =>
                {
                    Thread.Sleep(100);
                    return kernel.Get<ICommandFactory>().CreateGetMessagesCommand(DateTime.MinValue, DateTime.MaxValue, 10, false).Execute();
                }).First(m => m.Any(x => x.Id == "pm1"));
                gateway.Stop();
                gateway.RemoveConnections();

                var message = stored.Single(x => x.Id == "pm1");
                Assert.Equal(("+15559999", "+15550201", "programmed"), (message.From, message.To, message.Body));
            }
        }

        [Fact]
        public void A_programmed_message_list_that_begins_with_an_xml_declaration_is_delivered()
        {
            var connection = new ProgrammableMockConnection { LastStoredMessageContainer = new LastStoredMessageContainer() };
            connection.LoadConfig(new ConnectionEntity
            {
                ProviderTypeName = "ProgrammableMock",
                PhoneNumber = "+15550202",
                PropertyList = new Dictionary<string, string> { ["MessageList"] = "<?xml version=\"1.0\"?><Messages><Message><Id>pm2</Id><Body>declared</Body></Message></Messages>" }
            });
            var published = new List<MessageEntity>();
            connection.OnNewItem.Subscribe(published.Add);
            connection.Connect();
            Thread.Sleep(50);
            connection.Pulse();

            Assert.Equal("pm2", published.Single().Id);
        }

        [Fact]
        public void A_twilio_configuration_missing_its_account_settings_is_refused_with_every_reason()
        {
            var connection = new TwilioConnection { TwilioClientWrapper = new RecordingTwilioClient() };

            var error = Assert.Throws<AggregateException>(() => connection.LoadConfig(new ConnectionEntity { ProviderTypeName = "Twilio", PhoneNumber = "+15550301" }));

            Assert.Equal(4, error.InnerExceptions.Count);
            Assert.All(error.InnerExceptions, e => Assert.IsType<ConnectionCreationException>(e));
            Assert.Contains(error.InnerExceptions, e => e.Message == "AccountSid cannot be blank.");
        }

        [Fact]
        public void Twilio_sends_once_a_destination_and_publishes_only_inbound_messages_newer_than_the_last_stored()
        {
            var client = new RecordingTwilioClient();
            var connection = new TwilioConnection { TwilioClientWrapper = client, LastStoredMessageContainer = new LastStoredMessageContainer() };
            connection.LoadConfig(Twilio("+15550301"));
            connection.Connect();
            var published = new List<MessageEntity>();
            connection.OnNewItem.Subscribe(published.Add);

            connection.Send(new MessageEntity { From = "+15550301", To = "+15550001;+15550002", Body = "b" });
            var seen = new MessageEntity { Id = "SM1", To = "+15550301", DateSent = new DateTime(2026, 1, 2) };
            connection.LastStoredMessageContainer.AddMessage(seen);
            client.Inbound.AddRange(new[]
            {
                seen,
                new MessageEntity { Id = "SM0", To = "+15550301", DateSent = new DateTime(2026, 1, 1) },
                new MessageEntity { Id = "SM2", To = "+15550301", DateSent = new DateTime(2026, 1, 3) },
            });
            connection.Pulse();

            Assert.Equal(new[] { "+15550001", "+15550002" }, client.Sent.Select(s => s.Item2));
            Assert.Equal("SM2", published.Single().Id);
            Assert.Equal(("AC1", "t"), client.Account);
            Assert.Equal(50, client.LastOptions.PageSize);
            Assert.Equal("+15550301", client.LastOptions.To.ToString());
        }

        private static ConnectionEntity Twilio(string phoneNumber)
        {
            return new ConnectionEntity
            {
                ProviderTypeName = "Twilio",
                PhoneNumber = phoneNumber,
                PropertyList = new Dictionary<string, string> { ["AccountSid"] = "AC1", ["AuthToken"] = "t", ["DaysToSearch"] = "3", ["MessagesPerPage"] = "50" }
            };
        }

        /// <summary>Records what the connection hands to Twilio's client and answers with the given inbound messages.</summary>
        private class RecordingTwilioClient : ITwilioClientWrapper
        {
            public readonly List<Tuple<string, string, string>> Sent = new List<Tuple<string, string, string>>();
            public readonly List<MessageEntity> Inbound = new List<MessageEntity>();
            public (string, string) Account;
            public ReadMessageOptions LastOptions;

            public bool SendMessage(string from, string to, string body)
            {
                Sent.Add(Tuple.Create(from, to, body));
                return true;
            }

            public List<MessageEntity> GetMessages(ReadMessageOptions options)
            {
                LastOptions = options;
                return Inbound;
            }

            public void Connect(string accountSid, string authToken) => Account = (accountSid, authToken);

            public void Disconnect()
            {
            }
        }
    }
}
