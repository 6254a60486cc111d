using System;
using System.IO;
using System.Linq;
using System.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// The client's ApplicationData, loaded from XML as the config provider keeps it (constraints off), and its
    /// own lookups over the joined pieces: queue groups through their member relations, DND codes, media servers, and a
    /// DSYourSite merged in by table name as ConfigProvider does.
    /// </summary>
    public class ApplicationDataTests
    {
        private static readonly Guid Sales = Guid.NewGuid(), Support = Guid.NewGuid(), Billing = Guid.NewGuid(), Front = Guid.NewGuid(), Node = Guid.NewGuid();

        private static ApplicationData Load()
        {
            var xml = "<ApplicationData xmlns=\"http://tempuri.org/ApplicationData.xsd\">"
                + Row("tblConfig_Queue", "Pkey", Sales, "Name", "Sales") + Row("tblConfig_Queue", "Pkey", Support, "Name", "Support")
                + Row("tblConfig_Queue", "Pkey", Billing, "Name", "Billing") + Row("tblConfig_QueueGroup", "Pkey", Front, "Name", "Front")
                + Row("tblConfig_QueueGroupMembers", "FKQueue", Support, "FKQueueGroup", Front)
                + Row("tblConfig_QueueGroupMembers", "FKQueue", Billing, "FKQueueGroup", Front)
                + Row("tblConfig_DNDReasonCode", "Pkey", Guid.NewGuid(), "Name", "Lunch", "Reporting", 2)
                + Row("tblConfig_DNDReasonCode", "Pkey", Guid.NewGuid(), "Name", "System", "Reporting", -1)
                + Row("tblConfig_DNDReasonCode", "Pkey", Guid.NewGuid(), "Name", "Meeting", "Reporting", 1)
                + Row("tblEnterpriseConfig_Node", "Pkey", Node, "NodeID", 3, "Name", "ms1")
                + "</ApplicationData>";
            var data = new ApplicationData(true) { EnforceConstraints = false };
            data.ReadXml(new StringReader(xml));
            return data;
        }

        private static string Row(string table, params object[] values)
        {
            var cells = string.Concat(Enumerable.Range(0, values.Length / 2).Select(i => $"<{values[2 * i]}>{values[2 * i + 1]}</{values[2 * i]}>"));
            return $"<{table}>{cells}</{table}>";
        }

        [Fact]
        public void Queues_for_a_queue_and_a_group_resolve_the_group_to_its_member_queues()
        {
            var data = Load();
            Assert.Equal(new[] { "Sales", "Support", "Billing" }, data.GetQueuesFor(new[] { Sales, Front, Guid.NewGuid() }).Select(q => q.Name));
            Assert.Empty(data.GetQueuesFor(null));
        }

        [Fact]
        public void Dnd_codes_leave_out_system_codes_and_run_in_reporting_order()
        {
            Assert.Equal(new[] { "Meeting", "Lunch" }, Load().DNDReasonCodes().Select(r => r.Name));
        }

        [Fact]
        public void A_media_server_id_maps_to_its_node_until_the_node_table_changes()
        {
            var data = Load();
            Assert.Equal(Node, data.GetMediaServerPkeyFor(3));
            Assert.Equal(Guid.Empty, data.GetMediaServerPkeyFor(4));

            data.tblEnterpriseConfig_Node.FindByPkey(Node).NodeID = 4;
            Assert.Equal(Node, data.GetMediaServerPkeyFor(4));
            Assert.Equal(Guid.Empty, data.GetMediaServerPkeyFor(3));
        }

        [Fact]
        public void A_your_site_merged_in_as_the_config_provider_does_gives_agents_their_node()
        {
            var yourSite = DSYourSite.CreateDralelioYourSite();
            var node = yourSite.Create3300MediaServer("ms1");
            var agent = yourSite.CreateAgent("a1", "100", node.Pkey);

            var data = new ApplicationData(true) { EnforceConstraints = false };
            data.Merge(yourSite, false, MissingSchemaAction.Ignore);

            Assert.Equal("ms1", data.tblConfig_Agent.FindByPkey(agent.Pkey).tblEnterpriseConfig_NodeRow.Name);
            Assert.Equal(node.Pkey, data.GetMediaServerPkeyFor((short)node.NodeID));
        }
    }
}
