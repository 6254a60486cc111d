using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Settings;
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
        public void Default_chat_user_has_a_name_and_a_text()
        {
            var user = new ChatUser();

            Assert.Equal(string.Empty, user.Name);
            Assert.NotEmpty(user.ToString());
        }

        [Fact]
        public void Chat_user_clone_keeps_the_names()
        {
            var user = new ChatUser("sip:ann@pbx") { FirstName = "Ann", LastName = "Lee" };

            var clone = (ChatUser)user.Clone();

            Assert.Equal("Ann", clone.FirstName);
            Assert.Equal("Lee", clone.LastName);
        }

        [Fact]
        public void Data_change_notice_goes_through_the_data_contract_serializer()
        {
            var args = new EntityDataChangedEventArgs("admin", DateTime.UtcNow, Guid.NewGuid(),
                new List<EntityDataChange> { new EntityDataChange { Name = "Queue 1" } });
            var serializer = new DataContractSerializer(typeof(EntityDataChangedEventArgs));
            var stream = new MemoryStream();

            serializer.WriteObject(stream, args);
            stream.Position = 0;
            var copy = (EntityDataChangedEventArgs)serializer.ReadObject(stream);

            Assert.Equal("Queue 1", copy.ChangeList[0].Name);
        }

        [Fact]
        public void Backup_request_for_one_table_still_names_only_that_table_after_the_xml_trip()
        {
            var request = new MccBackupRequest { Tables = new List<string> { "tblExchange_Case" } };
            var serializer = new XmlSerializer(typeof(MccBackupRequest));
            var stream = new MemoryStream();

            serializer.Serialize(stream, request);
            stream.Position = 0;
            var copy = (MccBackupRequest)serializer.Deserialize(stream);

            Assert.Equal(new List<string> { "tblExchange_Case" }, copy.Tables);
        }

        [Fact]
        public void Watchdog_takes_a_binding_with_an_infinite_receive_timeout()
        {
            var binding = new CustomBinding { ReceiveTimeout = TimeSpan.MaxValue };

            ServiceProxyWatchDog.Instance.ConfigureWithDefaultInterval(binding);

            Assert.True(ServiceProxyWatchDog.Instance.Interval > 0);
        }

        [Fact]
        public void Typed_remote_event_that_arrives_without_a_message_reaches_its_handler()
        {
            var remoteEvent = new ReceivingRemoteEvent("http://www.jaltaren.com/events/entitydatachanged.evt");
            var handled = false;
            object sender = "none";
            remoteEvent.EventReceived += (s, a) => { handled = true; sender = s; };

            remoteEvent.Receive(new ReceivedEventArgs());

            Assert.True(handled);
            Assert.Null(sender);
        }

        [Fact]
        public void Process_entry_replaced_by_index_is_found_by_its_new_name()
        {
            var entries = new ProcessEntryCollection();
            entries.Add(new ProcessEntry { Name = "WatchDog" });
            var replacement = new ProcessEntry { Name = "Collector" };

            entries[0] = replacement;

            Assert.Same(replacement, entries["Collector"]);
            Assert.Null(entries["WatchDog"]);
        }

        private class ReceivingRemoteEvent : RemoteEventGeneric<EntityDataChangedEventArgs>
        {
            public ReceivingRemoteEvent(string eventUri) : base(eventUri)
            {
            }

            public void Receive(ReceivedEventArgs args)
            {
                OnEventReceived(this, args);
            }
        }
    }
}
