using System;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Services.Collector;
using Xunit;

namespace jaltaRen.Tests.Collector
{
    public class ClockEngineTests
    {
        // An ACD record carries only the time of day: a record a few seconds late just after
        // 1 AM keeps the node's date, and one just past midnight moves it to the next day.
        [Fact]
        public void AcdRecordsKeepTheDayUnlessTheyCrossMidnight()
        {
            var site = new DSYourSite();
            var row = site.tblEnterpriseConfig_Node.NewtblEnterpriseConfig_NodeRow();
            row.Pkey = Guid.NewGuid();
            row.NodeID = 1;
            row.FKNodeType = 15;
            var node = new Node(row);
            var clock = new ClockEngine(node, StreamTypes.ACD);

            node.SyncACDTime(new DateTime(2024, 5, 1, 1, 0, 2));
            clock.UpdateNodeTime("01A005959");
            Assert.Equal(new DateTime(2024, 5, 1, 0, 59, 59), node.ACDTime);

            node.SyncACDTime(new DateTime(2024, 5, 1, 23, 59, 58));
            clock.UpdateNodeTime("01A000001");
            Assert.Equal(new DateTime(2024, 5, 2, 0, 0, 1), node.ACDTime);
        }
    }
}
