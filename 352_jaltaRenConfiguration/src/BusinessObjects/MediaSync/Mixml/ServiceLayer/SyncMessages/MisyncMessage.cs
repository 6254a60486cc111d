using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Framework.Common.SerializationServices;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages
{
    /// <summary>
    /// A sync job for the data synchronization service: the media servers to sync (none: the
    /// Active Directory devices only), whether devices are synced, the changes committed and the
    /// sync engines run, and who asked. Sent through the sync queue as XML; the job history keeps
    /// the same XML.
    /// </summary>
    [Serializable]
    public class MisyncMessage
    {
        public MisyncMessage()
        {
            MediaServerIds = new List<Guid>();
        }

        public MisyncMessage(IEnumerable<Guid> aMediaServerIds) : this(aMediaServerIds, true, true, true)
        {
        }

        public MisyncMessage(IEnumerable<Guid> aMediaServerIds, bool aSyncDevices, bool aCommitChanges, bool aRunSyncEngines)
        {
            MediaServerIds = aMediaServerIds.ToList();
            SyncDevices = aSyncDevices;
            CommitChanges = aCommitChanges;
            RunSyncEngines = aRunSyncEngines;
            RequesterIdentity = ServiceIdentifier.CreateUserServiceIdentifier(Environment.UserName).ToString();
        }

        public List<Guid> MediaServerIds { get; set; }

        public bool SyncDevices { get; set; }

        public bool CommitChanges { get; set; }

        public bool RunSyncEngines { get; set; }

        public string RequesterIdentity { get; set; }

        public string ToXml()
        {
            return Serializer.ToXml(this);
        }

        public override string ToString()
        {
            return string.Format("MediaServers = {0} SyncDevices = {1} CommitChanges = {2} RunSyncEngines = {3} RequesterIdentity = {4}",
                string.Join(",", MediaServerIds), SyncDevices, CommitChanges, RunSyncEngines, RequesterIdentity);
        }
    }
}
