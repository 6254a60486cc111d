/*
 * Keeps one DataSetSyncAgent per registered DataSet type, together with that type's sync-stamp
 * extractor, its refetch delegate and a compressed snapshot of its latest data. SyncDataSet first
 * decides whether a full refetch is needed: deltas are disabled on a non-direct transport, the
 * stamps differ or the client stamp is empty, or the last sync is too old. Otherwise it runs an
 * incremental sync, and if that yields nothing it falls back to the stored snapshot.
 * RegisterDataSet must run for a type before any sync, stamp or agent lookup for that type, or
 * GetSyncAgent throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Properties;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Framework.Common.Threading;
using Microsoft.Synchronization.Data;

namespace jaltaRen.Configuration.EnterpriseServices.SyncServices
{
    public class DataSetSyncController : IDisposable
    {
        /// <summary>
        /// When true, StoreDataSet does nothing, so GetCompressedDataSet has no entry to return and
        /// the fallback in SyncDataFor yields null.
        /// </summary>
        private bool mSkipDataSetStorage { get; set; }

        internal DataSetSyncController( bool skipDataSetStorage = false )
        {
            mSkipDataSetStorage = skipDataSetStorage;
        }

        /// <summary>
        /// Written by StoreDataSet and read by GetCompressedDataSet and DeserializeStoredData; each
        /// access locks the dictionary itself.
        /// </summary>
        private readonly Dictionary<Type, byte[]> mSerializedDataSetMap = new Dictionary<Type, byte[]>();
        private readonly Dictionary<Type, DataSetSyncAgent> mSyncAgentMap = new Dictionary<Type, DataSetSyncAgent>();
        private readonly ReaderWriterLockSlim mLocker = new ReaderWriterLockSlim();
        private readonly Dictionary<Type, Func<DataSet, Guid>> mSyncStampExtractorMap = new Dictionary<Type, Func<DataSet, Guid>>();
        /// <summary>
        /// A delegate here may return null, in which case ForceUpdate clears the agent's cache
        /// instead of loading data.
        /// </summary>
        private readonly Dictionary<Type, Func<ForceUpdateData>> mRefetchActionMap = new Dictionary<Type, Func<ForceUpdateData>>();

        /// <summary>
        /// Only the read mode of mLocker is taken here, so concurrent syncs of different types are
        /// not serialized by it.
        /// </summary>
        public SyncResult<T> SyncDataSet<T>( Guid serverSyncStamp ) where T : DataSet, new()
        {
            var agent = GetSyncAgent<T>();
            return LockUtil.AcquireUnderReadLock( mLocker, () => UpdateLastResultMapFor<T>( agent, serverSyncStamp ) );
        }

        /// <summary>
        /// Reads the stamp from the agent's current local data without syncing.
        /// </summary>
        public Guid GetClientSyncStamp<T>() where T : DataSet, new()
        {
            var agent = GetSyncAgent<T>();
            return mSyncStampExtractorMap[ typeof (T) ].Invoke( agent.CurrentData() );
        }

        /// <summary>
        /// On resume, each agent's cache is cleared before Suspended turns false, so the first sync
        /// after a restore downloads everything again; suspending keeps the cached data.
        /// </summary>
        public void SuspendSync( bool syncSuspended )
        {
            lock( mSyncAgentMap )
            {
                mSyncAgentMap.Values.ForEach( agent =>
                                              {
                                                  if( !syncSuspended )
                                                  {
                                                      agent.ClearCache();
                                                  }
                                                  agent.Suspended = syncSuspended;
                                              } );
            }
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException when nothing is stored for T, for
        /// example when storage is skipped.
        /// </summary>
        public byte[] GetCompressedDataSet<T>()
        {
            lock( mSerializedDataSetMap )
            {
                return mSerializedDataSetMap[ typeof(T) ];
            }
        }

        /// <summary>
        /// Returns null when no registered agent holds every table named in the metadata.
        /// </summary>
        public SyncContext GetChanges( SyncGroupMetadata metadata, SyncSession syncSession )
        {
            var agent = GetSyncAgentFor( metadata.TablesMetadata );
            return agent != null ? agent.GetChanges( metadata, syncSession ) : null;
        }

        public void ResetRemoteProviders()
        {
            lock( mSyncAgentMap )
            {
                mSyncAgentMap.Values.ForEach( agent => agent.ResetRemoteProvider() );
            }
        }

        public void Dispose()
        {
            lock( mSyncAgentMap )
            {
                if( mSyncAgentMap != null )
                {
                    mSyncAgentMap.Values.ForEach( agent => agent.Dispose() );
                    mSyncAgentMap.Clear();
                }
            }
        }

        /// <summary>
        /// The refetch delegate returns null, so a forced update for this type clears the cache
        /// rather than loading data.
        /// </summary>
        internal void RegisterDataSet<T>( Func<DataSet, Guid> syncStampExtractor, string deleteTrackingTableName ) where T : DataSet, new()
        {
            RegisterDataSet<T>( syncStampExtractor, deleteTrackingTableName, () => null );
        }

        /// <summary>
        /// A second registration of the same type throws. The maps are filled only after the agent
        /// is built, so an exception from its constructor leaves no partial entry.
        /// </summary>
        internal void RegisterDataSet<T>( Func<DataSet, Guid> syncStampExtractor, string deleteTrackingTableName, Func<ForceUpdateData> refetchAction ) where T : DataSet, new()
        {
            lock( mSyncAgentMap )
            {
                var type = typeof (T);
                if( !mSyncAgentMap.ContainsKey( type ) )
                {
                    // A fresh, empty instance of T is the agent's local store; constraints are off
                    // while its rows are filled by syncing.
                    var newDataSet = new T
                                     {
                                         EnforceConstraints = false
                                     };
                    var agent = new DataSetSyncAgent( newDataSet, deleteTrackingTableName );
                    mSyncAgentMap.Add( type, agent );
                    mSyncStampExtractorMap.Add( type, syncStampExtractor );
                    mRefetchActionMap.Add( type, refetchAction );
                    // Stores the initial, still empty data so GetCompressedDataSet has an entry
                    // straight after registration.
                    StoreDataSet( agent.CurrentData() as T );
                    return;
                }
                throw new ArgumentException( string.Format("{0} has already been registered for syncing", type ) );
            }
        }

        internal DataSetSyncAgent GetSyncAgent<T>() where T : DataSet
        {
            lock( mSyncAgentMap )
            {
                var type = typeof (T);
                if( mSyncAgentMap.ContainsKey( type ) )
                {
                    return mSyncAgentMap[ type ];
                }
                throw new ArgumentException( string.Format("An agent has not been registered for type {0}", type ) );
            }
        }

        /// <summary>
        /// After a forced refetch on a non-direct transport, the agent's current data is returned
        /// as changed with no incremental sync; on a direct connection a normal sync follows.
        /// </summary>
        private SyncResult<T> UpdateLastResultMapFor<T>( DataSetSyncAgent agent, Guid serverSyncStamp ) where T : DataSet, new()
        {
            if (ShouldForceUpdate<T>(agent, serverSyncStamp))
            {
                Logger.Log(this, Level.Warning, "Clearing cache and refetching data.");
                ForceUpdate<T>( agent );
                return ! IsDirectConnection() ?
                           new SyncResult<T>( agent.CurrentData() as T, true ) :
                SyncDataFor<T>(agent);
            }
            return SyncDataFor<T>( agent );
        }

        private static bool IsDirectConnection()
        {
            return ProxyHelper.GetCurrentTransport() == ProxyTransport.None;
        }

        /// <summary>
        /// Checks run in order and the first match wins. Example: the client stamp is Guid.Empty
        /// before any data arrives, so the result is true. With the last anchor two hours back and
        /// an expiry of one hour, 2h &gt; 1h also forces an update.
        /// </summary>
        private bool ShouldForceUpdate<T>( DataSetSyncAgent agent, Guid serverSyncStamp ) where T : DataSet, new()
        {
            var type = typeof(T);
            var newDataSet = agent.CurrentData();
            var clientSyncStamp = mSyncStampExtractorMap[ type ].Invoke( newDataSet );
            var lastSyncTimeStamp = agent.CurrentAnchor();
            var timeSinceLastSync = DateTime.UtcNow.Subtract( lastSyncTimeStamp );

            if( jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.DisableDeltaChanges && !IsDirectConnection() )
            {
                Logger.Log( this, Level.Info, "Sync deltas disabled.  Forcing yoursite update." );
                return true;
            }

            // An empty client stamp forces the update even when the server stamp is also empty.
            if( clientSyncStamp == Guid.Empty || serverSyncStamp != clientSyncStamp )
            {
                Logger.Log( this, Level.Warning,
                            "Sync stamp change detected for {0}.  Server stamp: {1}, Client stamp: {2}",
                            type, serverSyncStamp, clientSyncStamp );
                    return true;
                }
            if (timeSinceLastSync > Properties.Settings.Default.LastSyncExpiryTime)
                {
                Logger.Log(this, Level.Warning, "Last sync age of {0} exceeds the expiry time of {1}",
                           timeSinceLastSync, Properties.Settings.Default.LastSyncExpiryTime);
                    return true;
                }
            return false;
        }

        /// <summary>
        /// A merge failure falls back to a forced refetch, while any other failure leaves dataSet
        /// null. changeExpected is true only when the sync or the refetch returned data; otherwise
        /// the last stored snapshot is returned, or null if none exists.
        /// </summary>
        private SyncResult<T> SyncDataFor<T>( DataSetSyncAgent agent ) where T : DataSet, new()
        {
            T dataSet = default( T );
            try
            {
                dataSet = agent.SyncData() as T;
            }
            catch( MergeFailedException mergeFailedException )
            {
                LogException( mergeFailedException, "Sync merge failure" );
                dataSet = ForceUpdate<T>( agent );
            }
            catch( Exception syncException )
            {
                LogException( syncException, "Unknown sync failure" );
            }
            bool changeExpected = dataSet != null;
            dataSet = dataSet ?? DeserializeStoredData<T>();
            // StoreDataSet ignores null, so a failed sync with no snapshot leaves the map
            // unchanged.
            StoreDataSet( dataSet );
            return new SyncResult<T>( dataSet, changeExpected );
        }

        private static void LogException( Exception exception, string eventHeader )
        {
            Logger.Log( Level.Critical, "{0} {1}", eventHeader, exception );
        }

        private void StoreDataSet<T>( T syncData ) where T : DataSet, new()
        {
            if( !mSkipDataSetStorage && syncData != null )
            {
                // Compression runs before the lock is taken, so the lock covers only the
                // dictionary write.
                var bytes = syncData.ToCompressedBytes();
                lock( mSerializedDataSetMap )
                {
                    mSerializedDataSetMap[ typeof ( T ) ] = bytes;
                }
            }
        }

        /// <summary>
        /// Deserializes outside the lock from the byte array fetched under it, and returns null
        /// when nothing is stored for T.
        /// </summary>
        private T DeserializeStoredData<T>() where T : DataSet, new()
        {
            byte[] data;
            bool found;
            lock( mSerializedDataSetMap )
            {
                found = mSerializedDataSetMap.TryGetValue( typeof(T), out data );
            }
            if( found )
            {
                return data.FromCompressedBytes<T>();
            }
            return default(T);
        }

        /// <summary>
        /// Any exception, including a missing refetch entry for T, is logged and turns into a null
        /// result, so callers treat it as no data.
        /// </summary>
        private T ForceUpdate<T>( DataSetSyncAgent agent ) where T : DataSet
        {
            try
            {
                var data = mRefetchActionMap[typeof(T)].Invoke();
                if( data != null )
                {
                    agent.ForceUpdate( data );
                    return agent.CurrentData() as T;
                }
                agent.ClearCache();
                return default(T);
            }
            catch( Exception exception )
            {
                LogException( exception, "Error forcing update" );
                return default(T);
            }
        }

        /// <summary>
        /// Every agent's table set is checked against all names. Empty metadata matches the first
        /// agent, because All is true on an empty sequence.
        /// </summary>
        private DataSetSyncAgent GetSyncAgentFor( IEnumerable<SyncTableMetadata> tableMetadatas )
        {
            lock( mSyncAgentMap )
            {
                return mSyncAgentMap.Values.FirstOrDefault( agent => tableMetadatas.All( metadata => agent.CurrentData().Tables.Contains( metadata.TableName ) ) );
            }
        }
    }
}
