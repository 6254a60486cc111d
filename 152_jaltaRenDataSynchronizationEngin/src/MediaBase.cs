/*
 * Provides the shared base for media servers. The constructor copies the id, address, name and
 * site from the connection info into a MediaData record, and keeps the options and the progress
 * updater. Subclasses fill a PbxConfig through PopulateConfig, can prune device rows that belong
 * to their server, and report progress tagged with their server id.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using static jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync.SubPhase;
using jaltaRen.Framework.Common.Data;
using jaltaRen.DataSynchronizationEngine.Progress;

namespace jaltaRen.DataSynchronizationEngine
{
    public abstract class MediaBase : IMedia
    {
        public abstract void PopulateConfig(PbxConfig pbxConfig);

        protected MediaBase(MediaConnectionInfo aInfo, SynchronizationOptions aOptions, IProgressUpdater aProgressUpdater)
        {
            mProgressUpdater = aProgressUpdater;
            Options = aOptions;

            MediaData = new MediaData
                {
                    MediaServerId = aInfo.MediaServerId,
                    Address = aInfo.Address,
                    Name = aInfo.MediaServerName,
                    SiteId = aInfo.SiteId
                };
        }

        public MediaData MediaData { get; private set; }
        protected SynchronizationOptions Options { get; private set; }

        /// <summary>
        /// Deletes each row whose media-server column equals aMediaServerId and whose dialable
        /// value is absent from aDialables. Rows of other servers are left untouched. A row lacking
        /// the dialable field is checked against the field's default value.
        /// </summary>
        protected void RemoveDevicesNotIn(DataTable aPbxTable, string aMediaServerField, string aMediaServerId, string aDialableField, IEnumerable<string> aDialables)
        {
            foreach (var lRow in DataSetUtil.SelectByColumn(aPbxTable, aMediaServerField, aMediaServerId))
            {
                if (!aDialables.Contains(DataSetUtil.GetFieldOrDefault<string>(lRow, aDialableField)))
                    lRow.Delete();
            }
        }
        
        /// <summary>
        /// Forwards the step to the progress updater, tagged with this server's MediaServerId.
        /// </summary>
        protected void SendProgressUpdate(SubPhaseStep aStep)
        {
            mProgressUpdater.SendProgressUpdate(MediaData.MediaServerId, aStep);
        }

        #region Data Members

        private readonly IProgressUpdater mProgressUpdater;

        #endregion
    }
}
