using System;
using System.Data;
using System.Threading;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Framework.Common.Threading;

namespace jaltaRen.Configuration.EnterpriseServices.SyncServices
{
    /// <summary>
    /// Provides a sync engine for syncing DataSet objects between remote and local providers.
    /// Provides mechanism to perform ad-hoc modifications on the underlying data sets.
    /// </summary>
    internal class DataSetSyncAgent : SyncAgent
    {
        /// <summary>
        /// Uses the transport currently in effect, which the main constructor checks before
        /// accepting it.
        /// </summary>
        public DataSetSyncAgent( DataSet dataSet, string deleteTrackingTableName ) : this( dataSet, deleteTrackingTableName, ProxyHelper.GetCurrentTransport() )
        {}

        private readonly ReaderWriterLockSlim mLocker = new ReaderWriterLockSlim();
        
        /// <summary>
        /// The transport passed in is only checked against the client rule, then replaced by the
        /// one derived from the current proxy mode. Tables are registered before providers are
        /// built.
        /// </summary>
        public DataSetSyncAgent( DataSet dataSet, string deleteTrackingTableName, ProxyTransport proxyTransport)
        {
            Transport = proxyTransport;
            // A client may not use direct calls; only a server may run with no proxy transport.
            if( !jaltaRen.BAL.Settings.Common.IsServer && Transport == ProxyTransport.None )
            {
                throw new ArgumentException("You cannot make direct calls when calling from a client. Choose a different transport");
            }
            Transport = ProxyHelper.GetProxyTransportFromCurrentProxyMode();
            InitializeSyncTables( dataSet );
            InitializeProviders( dataSet, deleteTrackingTableName );
        }

        /// <summary>
        /// Set to true to suspend syncing.  This
        /// is useful during restore operations.
        /// </summary>
        public bool Suspended { get; set; }

        public DataSet SyncData()
        {
            // Synchronize runs under the write lock so reads of the local data never see a
            // half-merged set. When suspended, the current data is returned unchanged.
            LockUtil.TryUnderWriteLock( mLocker, () =>
            {
                if( !Suspended )
                {
                    Synchronize();
                }
            } );
            // Reads the data after the write lock is released, so another writer may change it
            // between the sync and this read.
            return CurrentData();
        }

        public DataSet CurrentData()
        {
            // Returns the provider's live DataSet, not a copy, so callers share it with later
            // syncs.
            return LockUtil.AcquireUnderReadLock( mLocker, () => LocalProvider.SyncDataSet );
        }

        public DateTime CurrentAnchor()
        {
            return LockUtil.AcquireUnderReadLock( mLocker, () => LocalProvider.SyncAchor );
        }

        /// <summary>
        /// Removes all existing sync data.  Will trigger a new download
        /// on next sync.
        /// This forces a refetch of the unerlying sync data.
        /// </summary>
        public void ClearCache()
        {
            LockUtil.ActUnderWriteLock( mLocker, () => LocalProvider.Clear() );
        }

        /// <summary>
        /// Forces an update with the specified data set.
        /// </summary>
        /// <param name="data"></param>
        public void ForceUpdate( ForceUpdateData data )
        {
            LockUtil.ActUnderWriteLock( mLocker, () => LocalProvider.ForceUpdate( data ) );
        }

        /// <summary>
        /// Only a read lock is taken, so several change requests may run together but none overlaps
        /// a sync, clear or forced update.
        /// </summary>
        public SyncContext GetChanges( SyncGroupMetadata metadata, SyncSession syncSession )
        {
            return LockUtil.AcquireUnderReadLock( mLocker, () => LocalProvider.GetChanges( metadata, syncSession ) );
        }

        /// <summary>
        /// Disposes the old proxy, if any, before replacing it so its connection is released. It
        /// takes the write lock, so it waits for any sync using the old proxy to finish.
        /// </summary>
        public void ResetRemoteProvider()
        {
            LockUtil.ActUnderWriteLock( mLocker, () =>
            {
                var serverProxy = RemoteProvider as ServerSyncProviderProxy;
                serverProxy?.Dispose();
                RemoteProvider = new ServerSyncProviderProxy( new SyncService(false) );
            } );
        }

        private ProxyTransport Transport { get; set; }

        /// <summary>
        /// The base provider is always set to a DataSetSyncProvider in InitializeProviders, which
        /// makes this cast hold.
        /// </summary>
        private DataSetSyncProvider LocalProvider
        {
            get { return (DataSetSyncProvider)base.LocalProvider; }
            set { base.LocalProvider = value; }
        }

        private void InitializeProviders( DataSet dataSet, string deleteTrackingTableName)
        {
            ResetRemoteProvider();
            LocalProvider = DataSetSyncProviderFactory.Create( dataSet, deleteTrackingTableName );
        }

        private void InitializeSyncTables( DataSet dataSet )
        {
            // A DataSet with no name still needs a group name, so "Sync Group" is used. Every
            // table joins this one group and is synced together.
            var syncGroup = new SyncGroup( !string.IsNullOrEmpty( dataSet.DataSetName ) ? dataSet.DataSetName : "Sync Group" );
            foreach( DataTable table in dataSet.Tables )
            {
                Configuration.SyncTables.Add( new SyncTable( table.TableName )
                                               {
                                                   CreationOption = TableCreationOption.UploadExistingOrCreateNewTable,
                                                   SyncGroup = syncGroup
                                               } );
            }
        }
    }
}
