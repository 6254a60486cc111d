using System;
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Configuration.BusinessObjects.SIP;
using Xunit;
using static jaltaRen.Tests.Configuration.RootEntityRulesTests;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// Hunt groups, voice queues, media servers and their data feeds, SIP gateways and OCS endpoints (352) made through the data portal (a feed through its constructor) and checked by their own rules.
    /// </summary>
    public class MediaRulesTests
    {
        [Fact]
        public void Hunt_group_dialable_number_takes_one_to_seven_digits()
        {
            var group = DataPortal.Create<HuntGroup>(Guid.NewGuid());
            group.Dialable = "12345678";
            Assert.True(Broken(group, "Dialable"));
            group.Dialable = "1234567";
            Assert.False(Broken(group, "Dialable"));
        }

        [Fact]
        public void Media_server_address_must_be_an_ip_address_or_host_name()
        {
            var server = DataPortal.Create<ICP3300MediaServer>(Guid.NewGuid());
            server.IPAddress = "10.1.2";
            Assert.True(Broken(server, "IPAddress"));
            server.IPAddress = "10.1.2.3";
            Assert.False(Broken(server, "IPAddress"));
        }

        [Fact]
        public void Data_feed_needs_a_port_and_an_ftp_address_of_digits_must_be_an_ip_address()
        {
            var feed = new MediaServerConnection(string.Empty, ConnectionSettingType.SMDR, false) { ConnectionType = ConnectionTypes.TCP };
            feed.PortNumber = 0;
            Assert.True(Broken(feed, "PortNumber"));
            feed.PortNumber = 1752;
            Assert.False(Broken(feed, "PortNumber"));

            feed.ConnectionType = ConnectionTypes.FTP;
            feed.IPAddress = "192.168.100.300";
            Assert.True(Broken(feed, "IPAddress"));
            feed.IPAddress = "192.168.100.30";
            Assert.False(Broken(feed, "IPAddress"));
        }

        [Fact]
        public void An_unset_data_feed_shows_empty_address_parts()
        {
            var feed = new MediaServerConnection(string.Empty, ConnectionSettingType.ACD);
            Assert.Equal(new[] { "", "", "", "" }, new[] { feed.IPOctet1, feed.IPOctet2, feed.IPOctet3, feed.IPOctet4 });
        }

        [Fact]
        public void Voice_queue_interflow_needs_a_timer()
        {
            var queue = DataPortal.Create<VoiceQueue>(Guid.NewGuid());
            queue.InterflowEnabled = true;
            Assert.True(Broken(queue, "InterflowEnabled"));
            queue.InterflowTimer = TimeSpan.FromSeconds(30);
            Assert.False(Broken(queue, "InterflowEnabled"));
        }

        [Fact]
        public void Sip_gateway_needs_a_proxy()
        {
            var gateway = DataPortal.Create<Gateway>(Guid.NewGuid());
            gateway.Proxy = "sip.example.local";
            gateway.Proxy = string.Empty;
            Assert.True(Broken(gateway, "Proxy"));
            gateway.Proxy = "sip.example.local";
            Assert.False(Broken(gateway, "Proxy"));
        }

        [Fact]
        public void Ocs_endpoint_needs_a_name()
        {
            var endpoint = DataPortal.Create<Endpoint>(Guid.NewGuid());
            endpoint.Name = "Lobby";
            endpoint.Name = string.Empty;
            Assert.True(Broken(endpoint, "Name"));
            endpoint.Name = "Lobby";
            Assert.False(Broken(endpoint, "Name"));
        }
    }
}
