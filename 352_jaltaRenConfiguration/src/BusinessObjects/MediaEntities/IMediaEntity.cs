/*
 * Contract for an entity configured on a media server. As an IReportingEntity it is also an
 * IEntity with a Reporting string. Its server is reachable in three ways: the MediaServerRefId
 * Guid, the GetMediaServer/SetMediaServer pair, and GetMediaServerLookupValue. The interface does
 * not say how these stay in step.
 */
using System;
using Csla;

using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    public interface IMediaEntity : IReportingEntity
    {
        Guid MediaServerRefId { get; set; }

        bool IsActive { get; set; }
        bool IsRealTime { get; set; }

        bool ExistsOnMediaServer { get; set; }

        DeviceTypes DeviceType { get; }
        string Dialable { get; set; }

        PbxDeviceName MediaEntityName { get; }
        MediaEntityID MediaEntityID();

        IMediaServer GetMediaServer();
        void SetMediaServer(IMediaServer aMediaServer);

        NodeTypes MediaServerType { get; }

        IMediaServer GetMediaServerLookupValue();
    }
}
