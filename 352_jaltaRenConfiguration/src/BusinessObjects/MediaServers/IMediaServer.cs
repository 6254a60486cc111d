/*
 * Contract for a media server's settings. These cover identity, site, area-code and country
 * references, address and credentials, node type and family, and dialled-digit limits. They also
 * cover the default COR, failover and cluster references, and capability flags. IsClustered is
 * read-only, while ClusterNameRefId is settable.
 */
using System;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.MediaServers
{
    public interface IMediaServer
    {
        Guid ID { get; }

        String Name { get; set; }

        Guid AreaCodeID { get; set; }

        Guid CountryRefID { get; set; }

        string IPAddress { get; set; }

        bool IsClustered { get; }

        bool IsHistorical { get; set; }

        int MaxDigitsDialed { get; set; }

        NodeTypes MediaServerType { get; set; }

        NodeFamilies MediaServerFamilyType { get; set; }

        int MinDigitsDialed { get; set; }

        bool MisyncSkipSynchronization { get; set; }

        int NodeID { get; set; }

        string Password { get; set; }

        Guid SiteRefId { get; set; }

        string Username { get; set; }

        Guid FailOverMediaServerRefId { get; set; }

        int DefaultCOR { get; set; }

        Guid ClusterNameRefId { get; set; }

        bool IsOffboardAcdCapable { get; set; }
        bool CloudlinkEnabled { get; set; }
    }
}
