/*
 * Wraps a DataSet in a sync agent whose local side is a DataSetSyncProvider over that DataSet and
 * whose remote side is a ServerSyncProviderProxy around a SyncService. The constructor registers
 * every table of the DataSet in one sync group and then builds both providers. One reader-writer
 * lock guards the providers. SyncData, ClearCache, ForceUpdate and ResetRemoteProvider go through
 * the write lock, while CurrentData, CurrentAnchor, GetChanges and GetOldestDeleteData read under
 * the read lock. SyncData attempts a synchronization unless Suspended is set, then returns the
 * local DataSet.
 */
using System;
using System.Data;
using System.Threading;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using jaltaRen.BAL.Settings;
using jaltaRen.EnterpriseServices.Client;
using jaltaRen.EnterpriseServices.Client.Configuration;
using jaltaRen.Framework.Common.Threading;


namespace jaltaRen.EnterpriseServices.SyncServices
{
    internal class DataSetSyncAgent : SyncAgent
    {
        /// <summary>
        /// A single lock for all access to the local and remote providers; the writers are the
        /// calls that change cached data, anchors or the remote proxy.
        /// </summary>
        private readonly ReaderWriterLockSlim mLocker = new ReaderWriterLockSlim();

        /// <summary>
        /// Uses the transport that ProxyHelper reports for the current context.
        /// </summary>
        public DataSetSyncAgent(DataSet aDataSet, string aDeleteTrackingTableName)
            : this (aDataSet, aDeleteTrackingTableName, ProxyHelper.GetCurrentTransport())
        {
        }

        public DataSetSyncAgent(DataSet aDataSet, string aDeleteTrackingTableName, ProxyTransport aProxyTransport)
        {
            Transport = aProxyTransport;

            // The check uses the transport passed in: a caller that is not the server may not
            // request Direct.
            if (!Common.IsServer && Transport == ProxyTransport.Direct)
            {
                throw new ArgumentException("You cannot make direct calls when calling from a client. Choose a different transport");
            }

            Transport = ProxyHelper.GetProxyTransportFromCurrentProxyMode();

            InitializeSyncTables(aDataSet);
            InitializeProviders(aDataSet, aDeleteTrackingTableName);
        }

        public bool Suspended { get; set; }

        private ProxyTransport Transport { get; set; }

        /// <summary>
        /// Hides the base property to expose the local provider as a DataSetSyncProvider; the cast
        /// throws if another provider type was assigned through the base property.
        /// </summary>
        private new DataSetSyncProvider LocalProvider
        {
            get { return (DataSetSyncProvider) base.LocalProvider; }
            set { base.LocalProvider = value; }
        }

        public DataSet SyncData()
        {
            mLocker.TryUnderWriteLock(() =>
            {
                // When Suspended is true no sync runs, but the local data is still returned.
                if (!Suspended)
                {
                    Synchronize();
                }
            });

            return CurrentData();
        }

        public DataSet CurrentData()
        {
            return mLocker.AcquireUnderReadLock(() => LocalProvider.SyncDataSet);
        }

        public DateTime CurrentAnchor()
        {
            return mLocker.AcquireUnderReadLock(() => LocalProvider.SyncAchor);
        }

        public void ClearCache()
        {
            mLocker.ActUnderWriteLock(() =>
            {
                LocalProvider.Clear();
            });
        }

        public void ForceUpdate(ForceUpdateData aData)
        {
            mLocker.ActUnderWriteLock(() =>
            {
                LocalProvider.ForceUpdate(aData);
            });
        }

        public  SyncContext GetChanges(SyncGroupMetadata aMetadata, SyncSession aSyncSession)
        {
            return mLocker.AcquireUnderReadLock(() => LocalProvider.GetChanges(aMetadata, aSyncSession));
        }

        private void InitializeProviders(DataSet aDataSet, string aDeleteTrackingTableName)
        {
            // The remote provider is created first; the local one reads its disk cache while it is
            // being built.
            ResetRemoteProvider();

            LocalProvider = DataSetSyncProviderFactory.Create(aDataSet, aDeleteTrackingTableName);
        }

        public void ResetRemoteProvider()
        {
            mLocker.ActUnderWriteLock(() =>
            {
                // Any previous proxy is disposed before a new one replaces it.
                var lProxy = RemoteProvider as ServerSyncProviderProxy;

                if (lProxy != null)
                {
                    lProxy.Dispose();
                }

                RemoteProvider = new ServerSyncProviderProxy(new SyncService(false));
            });
        }

        private void InitializeSyncTables(DataSet aDataSet)
        {
            // All tables share one group named after the DataSet, or "Sync Group" when that name
            // is null or empty.
            var lSyncGroup = new SyncGroup(!string.IsNullOrEmpty(aDataSet.DataSetName) ? aDataSet.DataSetName : "Sync Group");

            foreach (DataTable lTable in aDataSet.Tables)
            {
                Configuration.SyncTables.Add(new SyncTable(lTable.TableName)
                                                 {
                                                     CreationOption = TableCreationOption.TruncateExistingOrCreateNewTable,
                                                     SyncGroup = lSyncGroup
                                                 });
            }
        }

        public DateTime GetOldestDeleteData()
        {
            return mLocker.AcquireUnderReadLock(() => LocalProvider.GetOldestDeleteData());
        }
    }
}
