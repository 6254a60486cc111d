using System;
using System.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using Xunit;

namespace jaltaRen.Tests.YourSiteExplorer
{
    /// <summary>
    /// The queue page's port check: a queue has UPiQ (or HPiQ) ports only when an active, real-time
    /// port of that type stands on the queue's own media server.
    /// </summary>
    public class LookupManagerExtensionsTests : IDisposable
    {
        private readonly Guid mNode = Guid.NewGuid();

        public LookupManagerExtensionsTests()
        {
            var data = new DSYourSite { EnforceConstraints = false };
            var ports = data.Tables["tblConfig_Extension"];
            AddPort(ports, "UPiQ 1", ExtensionType.VwmUpiq, mNode, true);
            AddPort(ports, "HPiQ on another server", ExtensionType.VwmHPiQ, Guid.NewGuid(), true);
            AddPort(ports, "HPiQ not active", ExtensionType.VwmHPiQ, mNode, false);
            DataProviderManager.SetCurrentProvider(new DataSetDataProvider(data));
            LookUpManager.Reset();
        }

        public void Dispose()
        {
            LookUpManager.Reset();
            DataProviderManager.SetCurrentProvider((IDataProvider)null);
        }

        private static void AddPort(DataTable ports, string name, ExtensionType type, Guid node, bool active)
        {
            var row = ports.NewRow();
            row["Pkey"] = Guid.NewGuid();
            row["Name"] = name;
            row["FKExtensionType"] = (int)type;
            row["FKNode"] = node;
            row["isActive"] = active;
            row["IsRealTime"] = true;
            ports.Rows.Add(row);
        }

        private static bool Call(string check, QueueBase queue)
        {
            var extensions = typeof(LookUpManager).Assembly
                .GetType("YourSiteExplorer.Utils.LookupManagerExtensions", true);
            return (bool)extensions.GetMethod(check).Invoke(null, new object[] { queue });
        }

        [Fact]
        public void OnlyActiveRealTimePortsOnTheQueuesServerCount()
        {
            var queue = SIPQueue.New();
            queue.MediaServerRefId = mNode;

            Assert.True(Call("UpiqPortsAvailable", queue));
            Assert.False(Call("HPiQPortsAvailable", queue));
        }
    }
}
