/*
 * Provides the base for engines that keep a list of media servers and write them into a PbxConfig.
 * Subclasses create servers and media through the abstract methods, and can fill the protected
 * list. PopulatePbxConfig makes sure each media address has a MediaServer row, then hands the
 * config to the subclass's PopulateConfig. The progress updater stays null until
 * SetProgressUpdater is called.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync;
using jaltaRen.DataSynchronizationEngine.Progress;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.DataSynchronizationEngine
{
    public abstract class PbxSyncEngineBase : ISynchronizationEngine
    {
        public abstract EngineType EngineType { get; }

        protected readonly List<IMedia> mMediaServers;
        protected IProgressUpdater mProgressUpdater;

        protected PbxSyncEngineBase()
        {
            mMediaServers = new List<IMedia>();
        }

        public int MediaCount { get { return mMediaServers.Count; } }

        public abstract void CreateServer(Guid aNodeId, string aUrl);
        public abstract void CreateMedia(MediaConnectionInfo aConnectionInfo);
        /// <summary>
        /// Adds a MediaServer row only when no row with that IP address exists yet, so two media
        /// sharing one address yield a single row. The subclass hook runs only after all rows are
        /// in place.
        /// </summary>
        public void PopulatePbxConfig(PbxConfig aPbxConfig)
        {
            mMediaServers.ForEach(aMedia =>
                                      {
                                          PbxConfig.MediaServerDataTable lMediaServers = aPbxConfig.MediaServer;

                                          string lMediaAddress = aMedia.MediaData.Address;

                                          if (lMediaServers.FindByIpAddress(lMediaAddress) == null)
                                              lMediaServers.CreateWith(lMediaAddress);
                                      });

            PopulateConfig(aPbxConfig);
        }

        protected abstract void PopulateConfig(PbxConfig aPbxConfig);

        /// <summary>
        /// Empties the media list, so MediaCount reads zero afterwards.
        /// </summary>
        public void ClearMedias()
        {
            mMediaServers.Clear();
        }

        public void SetProgressUpdater(IProgressUpdater aUpdater)
        {
            mProgressUpdater = aUpdater;
        }

        public virtual void Dispose() { }
    }
}
