/*
 * A serializable CSLA command that sends a sync message naming one or more media servers to a sync
 * service, then starts that service. The constructors all settle on a MisyncMessage: built from a
 * list of ids, from a single server, from every server in a cluster, or taken ready-made.
 * Execution sends the message and starts the service. If the service is not running afterwards, it
 * stops the service and reports the job as failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages;
using jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
    [Serializable]
    internal class MediaServerSyncCommand : CommandBase
    {
        #region Construction

        public MediaServerSyncCommand()
            : this(new List<Guid>())
        {
        }

        /// <summary>
        /// The enterprise argument is ignored; the list passed on holds a single Guid.Empty.
        /// </summary>
        public MediaServerSyncCommand(Enterprise aEnterprise)
            : this(Guid.Empty)
        {
            // Nothing to do here.
        }

        public MediaServerSyncCommand(VoiceMediaServerBase aMediaServer) : this(aMediaServer.ID)
        {
        }

        public MediaServerSyncCommand(Guid aMediaServerId) 
            : this(new List<Guid>{aMediaServerId})
        {
        }

        public MediaServerSyncCommand(List<Guid> aMediaServerId)
        {
            MediaServerIds = aMediaServerId;
            MisyncMessage = new MisyncMessage(MediaServerIds);
        }

        public MediaServerSyncCommand(Cluster aCluster)
        {
            // Keeps every lookup-list media server whose cluster id equals aCluster.ID; a cluster
            // with no servers yields an empty list.
            MediaServerIds = new List<Guid>(LookupManagerEx.GetMediaServerBaseLookupList().Where(lMediaServer => lMediaServer.ClusterNameRefId == aCluster.ID)
                                                                                                          .Select(lMediaServer => lMediaServer.ID));

            MisyncMessage = new MisyncMessage(MediaServerIds);
        }

        /// <summary>
        /// MediaServerIds stays null on this path.
        /// </summary>
        public MediaServerSyncCommand(MisyncMessage aMisyncMessage)
        {
            MisyncMessage = aMisyncMessage;
        }
        #endregion

        public List<Guid> MediaServerIds { get; set; }

        public MisyncMessage MisyncMessage { get; set; }

        #region Overrides of DataPortal
        protected override void DataPortal_Execute()
        {
            MisyncUtil.SendSyncMessage(MisyncMessage);
            MisyncUtil.StartService();

            // Check to see that the service is still running and that the initial synch was a success.

            if (MisyncUtil.GetServiceStatus() != System.ServiceProcess.ServiceControllerStatus.Running)
            {
                // Stopping before reporting means a failed start does not leave the service
                // half-running while the failure is sent.
                MisyncUtil.StopService();
                var lMediaSyncMessager = new MediaSyncMessager();
                lMediaSyncMessager.SendFinishedJob(ProgressStatus.Failed, new DSYourSite(), null);
            }
        }

        #endregion
    }
}
