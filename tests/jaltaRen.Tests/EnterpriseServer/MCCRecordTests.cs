using System;
using System.Runtime.Serialization;
using jaltaRen.Services.EnterpriseServer;
using jaltaRen.Services.EnterpriseServer.MCC;
using jaltaRen.Services.EnterpriseServer.Offboard;
using Xunit;

namespace jaltaRen.Tests.EnterpriseServer
{
    /// <summary>
    /// Chat status records keep their column count, and a SIP observer lets go of a removed node.
    /// </summary>
    public class MCCRecordTests
    {
        [Fact]
        public void ChatStatusRecordKeepsColumnsWhenCallerHasComma()
        {
            var time = new DateTime(2026, 1, 2, 3, 4, 5);
            string record = new MCCChatEventGenerator().MakeEventAgentItemConnectedStatus(
                time, "A1", time, "Q1", "Doe, John", "C1", "M1");

            string[] fields = record.Split(',');
            Assert.Equal(12, fields.Length);
            Assert.Equal("Doe; John", fields[7]);
            Assert.Equal("Connected", fields[10]);
        }

        [Fact]
        public void RemovedNodeWithSpacedAddressesLeavesObserver()
        {
            var node = (SmdrNode)FormatterServices.GetUninitializedObject(typeof(SmdrNode));
            typeof(Node).GetProperty("IpAddress").SetValue(node, "10.0.0.1, 10.0.0.2");
            var observer = new AgnObserver(node);

            observer.UpdateObserver(node, false);

            Assert.True(observer.SafeToShutdown);
        }
    }
}
