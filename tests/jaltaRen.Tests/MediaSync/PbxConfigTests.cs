using System;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.SerializationServices;
using Xunit;

namespace jaltaRen.Tests.MediaSync
{
    /// <summary>
    /// The switch configuration a sync reads (PbxConfig): devices are filed under their media server's IP address,
    /// group members arrive unlinked (dialables and IPs), travel to the sync preview as a binary byte array, and
    /// LinkMembers turns them into member rows between the devices they name.
    /// </summary>
    public class PbxConfigTests
    {
        [Fact]
        public void Unlinked_group_members_link_to_the_devices_of_their_switch_after_the_binary_trip()
        {
            var config = new PbxConfig();
            var mediaServer = config.MediaServer.NewRow();
            mediaServer["Id"] = Guid.NewGuid();
            mediaServer["IPAddress"] = "10.1.1.5";
            config.MediaServer.Rows.Add(mediaServer);
            config.FindCreateDeviceIn("Agent", "2001", "10.1.1.5");
            config.FindCreateDeviceIn("AgentGroup", "P100", "10.1.1.5");
            config.UnlinkedAgentGroupMember.AddUnlinkedAgentGroupMemberRow("P100", "10.1.1.5", "2001", "10.1.1.5", 3);
            config.UnlinkedAgentGroupMember.AddUnlinkedAgentGroupMemberRow("P100", "10.1.1.5", "2002", "10.1.1.5", 1);
            config.UnlinkedAgentGroupMember.AddUnlinkedAgentGroupMemberRow("P100", "10.9.9.9", "2001", "10.1.1.5", 1);

            config.RemotingFormat = SerializationFormat.Binary;
            var received = (PbxConfig)Serializer.FromBytes(Serializer.ToBytes(config));
            received.LinkMembers();

            Assert.Same(received.AgentGroup.FindBy("P100", "10.1.1.5"), received.FindCreateDeviceIn("AgentGroup", "P100", "10.1.1.5"));
            var member = received.AgentGroup.FindBy("P100", "10.1.1.5").GetAgentGroupMemberRows().Single();
            Assert.Equal("2001", member.AgentRow.Dialable);
            Assert.Equal(3, member.Skill);
            Assert.Equal("10.1.1.5", received.GetMediaServers().Single().GetAgentRows().Single().MediaServerRow.IPAddress);
        }

        [Fact]
        public void Deleting_a_media_server_keeps_the_groups_that_use_it_only_as_secondary()
        {
            var config = new PbxConfig();
            var primary = config.MediaServer.CreateWith("10.1.1.5");
            var secondary = config.MediaServer.CreateWith("10.1.1.6");
            var huntGroup = config.HuntGroup.NewRow();
            huntGroup["Id"] = Guid.NewGuid();
            huntGroup["Dialable"] = "P200";
            huntGroup["FkMediaServer"] = primary.Id;
            huntGroup["FkSecondaryMediaServer"] = secondary.Id;
            config.HuntGroup.Rows.Add(huntGroup);
            var ringGroup = config.RingGroup.NewRow();
            ringGroup["Id"] = Guid.NewGuid();
            ringGroup["Dialable"] = "P300";
            ringGroup["FkMediaServer"] = primary.Id;
            ringGroup["FkSecondaryMediaServer"] = secondary.Id;
            config.RingGroup.Rows.Add(ringGroup);

            secondary.Delete();

            Assert.Equal("P200", config.HuntGroup.Rows.Cast<DataRow>().Single()["Dialable"]);
            Assert.True(huntGroup.IsNull("FkSecondaryMediaServer"));
            Assert.Equal("P300", config.RingGroup.Rows.Cast<DataRow>().Single()["Dialable"]);
            Assert.True(ringGroup.IsNull("FkSecondaryMediaServer"));
        }
    }
}
