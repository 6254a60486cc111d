/*
 * Carries what is needed to reach and identify one media server: address, port, credentials, site
 * and cluster identifiers, plus the synchronization options and sync paths. MediaBase copies the
 * id, name, address and site into MediaData.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.DataSynchronizationEngine
{
    public class MediaConnectionInfo
    {
        public Guid MediaServerId { get; set; }
        public string MediaServerName { get; set; }
        public string Address { get; set; }
        public uint Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public Guid SiteId { get; set; }
        public string ClusterName { get; set; }
        public string ClusterElementId { get; set; }
        public int GatewayId { get; set; }

        public SynchronizationOptions SynchronizationOptions { get; set; }
        public IList<string> SyncPaths { get; set; }
    }
}
