/*
 * Synchronizes PBX configuration from media servers reached through Mixml servers into a PbxConfig
 * dataset. Callers first register a Mixml server per node with CreateServer, then CreateMedia
 * binds each media connection to its node's server and adds it to the inherited media list.
 * PopulateConfig reads every media concurrently, throws if any read failed, lets each media fill
 * the config, and then logs warnings for shared system identifiers, old GDM versions and mixed
 * agent types. The shared progress updater links the media reads with the servers: a failed read
 * cancels the job, and servers consult it before cancellable operations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.DataSynchronizationEngine.Mixml
{
    public class MixmlSynchronizationEngine : PbxSyncEngineBase
    {
        /// <summary>
        /// Holds one Mixml server per node id; an entry is replaced when the node's URL changes.
        /// </summary>
        private readonly Dictionary<Guid, MixmlServer> mMixmlServerMap;

        public MixmlSynchronizationEngine()
        {
            mMixmlServerMap = new Dictionary<Guid, MixmlServer>();

            SyncUtil.GetLicense();
        }

        public override EngineType EngineType
        {
            get { return DataSynchronizationEngine.EngineType.Elderix; }
        }

        public override void CreateServer(Guid aNodeId, string aUrl)
        {
            // An existing server is reused only when its address matches aUrl; otherwise the old
            // one is removed and disposed before a new one is created, so the map never keeps two
            // servers for one node.
            if (!mMixmlServerMap.TryGetValue(aNodeId, out var lMixmlServer) || lMixmlServer.Address != aUrl)
            {
                if (lMixmlServer != null)
                {
                    mMixmlServerMap.Remove(aNodeId);
                    lMixmlServer.Dispose();
                }

                lMixmlServer = MixmlServer.GetFor(aUrl);
                lMixmlServer.BeforeCancellabeOperation += MixmlServerOnBeforeCancellableOperation;

                mMixmlServerMap.Add(aNodeId, lMixmlServer);
            }
        }

        public override void CreateMedia(MediaConnectionInfo aConnectionInfo)
        {
            // Falls back to the server registered under Guid.Empty when the media's own server id
            // has no entry, so CreateServer(Guid.Empty, url) acts as a default for every media
            // without a dedicated node.
            if (mMixmlServerMap.TryGetValue(aConnectionInfo.MediaServerId, out var lMixmlServer) || mMixmlServerMap.TryGetValue(Guid.Empty, out lMixmlServer))
            {
                var lMixmlConnector = lMixmlServer.CreateMixmlConnector(aConnectionInfo.Address, aConnectionInfo.Username, aConnectionInfo.Password);

                mMediaServers.Add(new Icp3300Media(aConnectionInfo, lMixmlConnector, aConnectionInfo.SynchronizationOptions, mProgressUpdater));
            }
            else
            {
                throw new SynchronizationException($"Could not find Mixml server at computer:[{aConnectionInfo.MediaServerId}]");
            }
        }

        public override void Dispose()
        {
            base.Dispose();

            // Detaches the cancellation handler from each server still in the map.
            mMixmlServerMap.Values.ForEach(aServer => { aServer.BeforeCancellabeOperation -= MixmlServerOnBeforeCancellableOperation; });
        }

        protected override void PopulateConfig(PbxConfig aPbxConfig)
        {
            // Must run first: it throws before any check runs if a media failed to read, and the
            // checks below rely on rows the medias have just written into aPbxConfig.
            ReadDevices(aPbxConfig);
            CheckForDuplicateSystemIdentifiers(aPbxConfig);

            var lMedias = mMediaServers.OfType<Icp3300Media>();

            foreach (var lMedia in lMedias)
            {
                CheckGdmAndVersion(lMedia);
                CheckForAgentTypeMixingOn(lMedia, aPbxConfig);

                Logger.Log(this, Level.Debug, "Validated media server {0}", lMedia.MediaData.Address);
            }
        }

        private void CheckForDuplicateSystemIdentifiers(PbxConfig aPbxConfig)
        {
            var lDuplicatedSysIds = new List<int>();

            // Compares each accessible SMDR row with every other accessible row that has a
            // different Id; AddUnique stores each shared value once, e.g. rows with identifiers 5,
            // 5 and 7 give the list [5].
            aPbxConfig.SmdrOptions.Cast<PbxConfig.SmdrOptionsRow>()
                .Where(DataSetUtil.IsAccessible)
                .ForEach(aCurrentRow =>
                {
                    var lHasSameSystemIdentification = aPbxConfig.SmdrOptions.Cast<PbxConfig.SmdrOptionsRow>()
                        .Where(DataSetUtil.IsAccessible)
                        .Where(aRow => aRow.Id != aCurrentRow.Id)
                        .Any(aRow => aCurrentRow.SystemIdentification == aRow.SystemIdentification);

                    if (lHasSameSystemIdentification)
                    {
                        CollectionUtil.AddUnique(lDuplicatedSysIds, aCurrentRow.SystemIdentification);
                    }
                });

            foreach (var lDuplicatedSysId in lDuplicatedSysIds)
            {
                var lMessage = new StringBuilder($"The following media servers all share system identitier {lDuplicatedSysId}:");

                // Lists the IP address of each row sharing the identifier, each followed by ", ",
                // so the message ends with a trailing separator.
                aPbxConfig.SmdrOptions.Cast<PbxConfig.SmdrOptionsRow>()
                    .Where(DataSetUtil.IsAccessible)
                    .Where(aRow => aRow.SystemIdentification == lDuplicatedSysId)
                    .ForEach(aRow => { lMessage.AppendFormat("{0}, ", aRow.MediaServerRow.IPAddress); });

                Logger.Log(this, Level.Warn, lMessage.ToString());
            }
        }

        private void CheckForAgentTypeMixingOn(IMedia aMedia, PbxConfig aPbxConfig)
        {
            var lAgentRow = aPbxConfig.MediaServer.FindByIpAddress(aMedia.MediaData.Address).GetAgentRows();
            // With no agents this is false and the check below finds nothing, so only a node whose
            // agents differ from its first agent logs a warning.
            var lFirstAgentIsHotdesking = lAgentRow.Any() && lAgentRow[0].IsHotdesking;

            if (lAgentRow.Any(aAgent => aAgent.IsHotdesking != lFirstAgentIsHotdesking))
            {
                var lMessage = $"PBX {aMedia.MediaData.Address} has a mixture of standard and hotdesking agents.  This is against Elderix's best practices.";

                Logger.Log(this, Level.Warn, lMessage);
            }
        }

        private void CheckGdmAndVersion(Icp3300Media aMedia)
        {
            var lVersion = aMedia.GetVersion();

            // Only GDM-mode medias are checked; a version below the minimum only logs a warning
            // and does not stop the sync.
            if (aMedia.IsInGdmMode && MixmlUtility.ToVersion(lVersion, MixmlUtility.MinimumSupportedPbxGdmVersion) < MixmlUtility.MinimumSupportedPbxGdmVersion)
            {
                var lMessage = $"The minimum supported PBX version for GDM mode is {MixmlUtility.MinimumSupportedPbxGdmVersion} but this PBX is version {lVersion}";
                Logger.Log(this, Level.Warn, lMessage);
            }
        }

        private void ReadDevices(PbxConfig aPbxConfig)
        {
            Func<Icp3300Media, Exception> lSyncDelegate = SyncMedia;

            // ToList starts every SyncMedia call before any EndInvoke waits, so the medias are
            // read concurrently; the results are then collected in order and the exceptions are
            // kept.
            var lExceptions = mMediaServers.Select(aMedia => lSyncDelegate.BeginInvoke((Icp3300Media)aMedia, null, null)).ToList().Select(lSyncDelegate.EndInvoke).Where(aException => aException != null).ToList();
            if (lExceptions.Count > 0)
            {
                throw new SynchronizationException("Unable to synchronize all medias.", lExceptions);
            }

            // Filling the config happens sequentially, and only after every media has read
            // successfully.
            mMediaServers.ForEach(aMedia => { aMedia.PopulateConfig(aPbxConfig); });
        }

        /// <summary>
        /// Returns the failure instead of throwing so that one failing media does not prevent
        /// collecting the results of the others; returns null on success.
        /// </summary>
        private Exception SyncMedia(Icp3300Media aMedia)
        {
            try
            {
                // SyncUtil decides whether to use the cached data; a live refresh always rewrites
                // the cache afterwards.
                if (SyncUtil.ShouldLoadFromCache(aMedia))
                {
                    aMedia.ReadCache();
                }
                else
                {
                    aMedia.RefreshData();
                    aMedia.WriteCache();
                }

                Logger.Log(this, Level.Debug, "Media server {0} (v{1}) configuration refreshed.", aMedia.MediaData.Address, aMedia.GetVersion());

                return null;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error syncing media server {0}: {1}", aMedia.MediaData.Address, ex);
                // Cancels the shared job, which the handler below reports to the servers before
                // their next cancellable operation for the other medias.
                this.mProgressUpdater.CancelJob(false);
                return ex;
            }
        }

        private void MixmlServerOnBeforeCancellableOperation(BeforeCancellableOperation aArgs)
        {
            // Servers raise this before each cancellable operation; setting Cancel mirrors the
            // job's cancellation state.
            aArgs.Cancel = mProgressUpdater.WasCanceled();
        }
    }
}
