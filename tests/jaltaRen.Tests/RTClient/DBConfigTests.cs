using System;
using System.Reflection;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.RTClient.Interop;
using Xunit;

namespace jaltaRen.Tests.RTClient
{
    /// <summary>
    /// The interop adapter's configuration lookups: a configuration the server pushes replaces the
    /// loaded one, and reporting lookups and agent iterators answer from it.
    /// </summary>
    public class DBConfigTests
    {
        [Fact]
        public void A_pushed_configuration_rebuilds_the_reporting_lookups()
        {
            var loaded = DSYourSite.CreateDralelioYourSite();
            var node = loaded.Create3300MediaServer("ms1");
            var oldQueue = loaded.CreateQueue("Sales", "2001", "1001", node.Pkey);
            var removed = loaded.Create3300MediaServer("ms2");
            DBConfig config = Load(loaded);

            // The queue is deleted and re-created with the same extension, and ms2 is removed.
            var pushed = DSYourSite.CreateDralelioYourSite();
            var sameNode = pushed.Create3300MediaServer("ms1");
            var newQueue = pushed.CreateQueue("Sales", "2001", "1001", sameNode.Pkey);
            typeof(DBConfig).GetMethod("OnResilientConfigDataChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(config, new object[] { new ResilientConfigDataChangedArgs(pushed, Guid.NewGuid()) });

            Guid pkey;
            Assert.True(config.GetQueueByReporting(node.NodeID, "1001", out pkey));
            Assert.NotEqual(oldQueue.Pkey, pkey);
            Assert.Equal(newQueue.Pkey, pkey);
            Assert.False(config.GetNodeByReporting(removed.NodeID, out pkey));
        }

        [Fact]
        public void An_employee_missing_from_the_configuration_has_no_associated_agents()
        {
            IDBConfig config = Load(DSYourSite.CreateDralelioYourSite());

            var agents = config.GetAssociatedAgentIterator(Guid.NewGuid().ToString());

            string pkey, reporting, name;
            int nodeID;
            Assert.False(agents.GetNext(out pkey, out nodeID, out reporting, out name));
        }

        // Installs the data set and builds the device map as a completed load does.
        private static DBConfig Load(DSYourSite yourSite)
        {
            var config = (DBConfig)((IRTClientInteropAdapter)new RTClientInteropAdapter()).GetDBConfigInterface();
            typeof(DBConfig).GetField("m_dsYourSite", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(config, yourSite);
            typeof(DBConfig).GetMethod("BuildDeviceMap", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(config, null);
            return config;
        }
    }
}
