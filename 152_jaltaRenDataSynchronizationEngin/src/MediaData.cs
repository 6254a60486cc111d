/*
 * Holds a media server's id, site, address and name, filled from MediaConnectionInfo by the
 * MediaBase constructor.
 */
using System;

namespace jaltaRen.DataSynchronizationEngine
{
    public class MediaData
    {
        public Guid MediaServerId { get; set; }
        public Guid SiteId { get; set; }
        public string Address { get; set; }
        public string Name { get; set; }
    }
}
