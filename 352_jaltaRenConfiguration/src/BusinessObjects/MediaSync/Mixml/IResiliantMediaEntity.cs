/*
 * Internal extension of IMediaEntity for entities that have a failover media server reference and
 * an IsResilient check.
 */
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using System;
using System.Security.Policy;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml
{
    internal interface IResiliantMediaEntity : MediaEntities.IMediaEntity
    {
        System.Guid FailOverMediaServerRefId { get; set; }
        bool IsResilient();
    }
}
