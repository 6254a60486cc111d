using System;
using System.IO;
using System.Linq;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Lookup;
using jaltaRen.WinForms.SoftPhone;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // The softphone finds the 3300 node of an agent by its reporting number, and an agent's key by
    // node and reporting number, from the client's ApplicationData.
    public class AgentDataHelperTests
    {
        private static readonly Guid Icp = Guid.NewGuid(), Sip = Guid.NewGuid(), OnIcp = Guid.NewGuid(), OnSip = Guid.NewGuid();

        private static ApplicationData Load()
        {
            var xml = "<ApplicationData xmlns=\"http://tempuri.org/ApplicationData.xsd\">"
                + Row("tblEnterpriseConfig_Node", "Pkey", Icp, "NodeID", 1, "Name", "icp", "FKNodeType", (int)NodeTypes.ICP3300)
                + Row("tblEnterpriseConfig_Node", "Pkey", Sip, "NodeID", 2, "Name", "sip", "FKNodeType", (int)NodeTypes.SIP)
                + Row("tblConfig_Agent", "Pkey", OnIcp, "Name", "a", "Reporting", "2001", "FKNode", Icp)
                + Row("tblConfig_Agent", "Pkey", OnSip, "Name", "b", "Reporting", "3001", "FKNode", Sip)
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
        public void OnlyAnAgentOnA3300NodeGivesItsNodeAndAgentsAreKeyedByNodeAndReporting()
        {
            var helper = new AgentDataHelper(Load());
            Assert.Equal(Icp, helper.GetNodeForAgent("2001"));
            Assert.Equal(Guid.Empty, helper.GetNodeForAgent("3001"));
            Assert.Equal(Guid.Empty, helper.GetNodeForAgent("9999"));
            Assert.Equal(OnSip, helper.GetAgentPKey(Sip, "3001"));
            Assert.Equal(Guid.Empty, helper.GetAgentPKey(Icp, "3001"));
        }
    }
}
