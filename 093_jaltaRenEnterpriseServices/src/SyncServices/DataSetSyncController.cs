/*
 * Keeps one sync agent per registered DataSet type and returns each type's latest data, falling
 * back to a compressed cached copy when a sync yields nothing. A type must be registered first.
 * Registration creates the agent, records the type's stamp extractor, refetch action and delete
 * expiry extractor, and caches an empty serialized set; calls for an unregistered type throw.
 * SyncDataSet decides whether a full refetch is needed, then syncs, and stores the result as
 * compressed bytes that GetCompressedDataSet hands out. Every access to the agent map happens
 * under a lock on that map, and the serialized cache has its own lock around its dictionary reads
 * and writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Microsoft.Synchronization.Data;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.EnterpriseServices.Properties;

namespace jaltaRen.EnterpriseServices.SyncServices
{
    public class DataSetSyncController : IDisposable
    {
        /// <summary>
        /// Compressed serialized copy of the last stored data for each type. StoreDataSet writes
        /// it, and SyncDataFor reads it as the fallback when a sync returns no data.
        /// </summary>
        private readonly Dictionary<Type, byte[]> mSerializedDataSetMap = 
            new Dictionary<Type, byte[]>();

        /// <summary>
        /// One agent per registered DataSet type. The other per-type maps share these keys because
        /// RegisterDataSet fills all of them together.
        /// </summary>
        private readonly Dictionary<Type, DataSetSyncAgent> mSyncAgentMap =
            new Dictionary<Type, DataSetSyncAgent>();

        private readonly ReaderWriterLockSlim mLocker = new ReaderWriterLockSlim();

        /// <summary>
        /// Reads the client's sync stamp from a type's current data; ShouldForceUpdate compares it
        /// with the server stamp.
        /// </summary>
        private readonly Dictionary<Type, Func<DataSet, Guid>> mSyncStampExtractorMap =
            new Dictionary<Type, Func<DataSet, Guid>>();
        /// <summary>
        /// Supplies full replacement data for a forced update. The shorter RegisterDataSet overload
        /// stores an action that returns null, and a null result makes ForceUpdate only clear the
        /// agent's cache.
        /// </summary>
        private readonly Dictionary<Type, Func<ForceUpdateData>> mRefetchActionMap =
            new Dictionary<Type, Func<ForceUpdateData>>();
        /// <summary>
        /// Yields a type's delete data expiry; ShouldForceUpdate adds one day to it before
        /// comparing.
        /// </summary>
        private readonly Dictionary<Type, Func<DataSet, TimeSpan>> mDeleteDataExpiryExtractor =
            new Dictionary<Type, Func<DataSet, TimeSpan>>();

        /// <summary>
        /// Internal, so instances are created only from inside this assembly.
        /// </summary>
        internal DataSetSyncController()
        {
        }

        /// <summary>
        /// Returns the type's data after an optional forced refetch followed by a sync;
        /// InSyncWithServer is false when the data came from the cache. Throws ArgumentException
        /// for an unregistered type before any lock is taken.
        /// </summary>
        public SyncResult<T> SyncDataSet<T>(Guid aServerSyncStamp)
            where T : DataSet, new()
        {
            var lAgent = GetSyncAgent<T>();
            Func<SyncResult<T>> lFunc = () => UpdateLastResultMapFor<T>(lAgent, aServerSyncStamp);

            // Update the result map by syncing with the server.  It's important to use read lock
            // from this point out.  We don't want to store data while something else is trying to read it.
            return LockUtil.AcquireUnderReadLock(mLocker, lFunc);
        }

        /// <summary>
        /// Applies the registered stamp extractor to the agent's current data; throws
        /// ArgumentException for an unregistered type.
        /// </summary>
        public Guid GetClientSyncStamp<T>()
            where T : DataSet, new()
        {
            var lAgent = GetSyncAgent<T>();
            var lType = typeof(T);
            return mSyncStampExtractorMap[lType](lAgent.CurrentData());
        }

        /// <summary>
        /// Sets every agent's Suspended flag. When resuming (false), each agent's cache is cleared
        /// just before it is unsuspended.
        /// </summary>
        public void SuspendSync(bool aSyncSuspended)
        {
            lock (mSyncAgentMap)
            {
                mSyncAgentMap.Values.ForEach
                (
                    aAgent =>
                    {
                        if (!aSyncSuspended)
                        {
                            aAgent.ClearCache();
                        }
                        aAgent.Suspended = aSyncSuspended;
                    }
                );
            }
        }

        /// <summary>
        /// Returns the last stored bytes for T. A registered type has an entry from registration
        /// onward; an unregistered type makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public byte[] GetCompressedDataSet<T>()
        {
            lock (mSerializedDataSetMap)
            {
                return mSerializedDataSetMap[typeof(T)];
            }
        }

        /// <summary>
        /// Routes a change request to the first agent whose data holds every table named in the
        /// metadata, and returns null when no agent does.
        /// </summary>
        public SyncContext GetChanges(SyncGroupMetadata aMetadata, SyncSession aSyncSession)
        {
            var lAgent = GetSyncAgentFor(aMetadata.TablesMetadata);
            return lAgent == null ? null : lAgent.GetChanges(aMetadata, aSyncSession);
        }

        /// <summary>
        /// Asks every registered agent to reset its remote provider while the agent map lock is
        /// held.
        /// </summary>
        public void ResetRemoteProviders()
        {
            lock (mSyncAgentMap)
            {
                mSyncAgentMap.Values.ForEach(aAgent => aAgent.ResetRemoteProvider());
            }
        }

        /// <summary>
        /// Disposes every agent and then empties the agent map, under the map's lock.
        /// </summary>
        public void Dispose()
        {
            lock (mSyncAgentMap)
            {
                if (mSyncAgentMap != null)
                {
                    mSyncAgentMap.Values.ForEach(aAgent => aAgent.Dispose());
                    mSyncAgentMap.Clear();
                }
            }
        }

        /// <summary>
        /// Registers T with a refetch action that returns null, so a forced update for T only
        /// clears the agent's cache.
        /// </summary>
        internal void RegisterDataSet<T>(Func<DataSet, Guid> aSyncStampExtractor, string aDeleteTrackingTableName, Func<DataSet, TimeSpan> aDeleteDataExpiryExtractor) where T : DataSet, new()
        {
            RegisterDataSet<T>(aSyncStampExtractor, aDeleteTrackingTableName, aDeleteDataExpiryExtractor, () => null);
        }


        /// <summary>
        /// Creates T with EnforceConstraints off, wraps it in an agent tied to the delete tracking
        /// table, and fills all four per-type maps under the agent map lock. Registering the same
        /// type twice throws ArgumentException and leaves the first registration unchanged. The
        /// empty set is stored at once, so the cache fallback has data from the start.
        /// </summary>
        internal void RegisterDataSet<T>(Func<DataSet, Guid> aSyncStampExtractor, string aDeleteTrackingTableName, 
            Func<DataSet, TimeSpan> aDeleteDataExpiryExtractor, Func<ForceUpdateData> aRefetchAction) 
            where T : DataSet, new()
        {
            lock (mSyncAgentMap)
            {
                var lType = typeof (T);
                if (!mSyncAgentMap.ContainsKey(lType))
                {
                    var lDataSet = new T {EnforceConstraints = false};
                    var lAgent = new DataSetSyncAgent(lDataSet, aDeleteTrackingTableName);
                    mSyncAgentMap.Add(lType, lAgent);
                    mSyncStampExtractorMap.Add(lType, aSyncStampExtractor);
                    mRefetchActionMap.Add(lType, aRefetchAction);
                    mDeleteDataExpiryExtractor.Add(lType, aDeleteDataExpiryExtractor);

                    // Store an empty dataset.
                    StoreDataSet((T) lAgent.CurrentData());
                }
                else
                {
                    throw new ArgumentException(String.Format("{0} has already been registered for syncing", lType));
                }
            }
        }

        /// <summary>
        /// Looks up T's agent under the map lock; throws ArgumentException when T was never
        /// registered.
        /// </summary>
        internal DataSetSyncAgent GetSyncAgent<T>() where T : DataSet
        {
            lock (mSyncAgentMap)
            {
                var lType = typeof (T);
                if (mSyncAgentMap.ContainsKey(lType))
                {
                    return mSyncAgentMap[lType];
                }

                throw new ArgumentException(String.Format("An agent has not been registered for type {0}", lType));
            }
        }

        /// <summary>
        /// Forces a refetch first when ShouldForceUpdate says so, then always runs a normal sync,
        /// so a forced update is followed by a sync of the refreshed data.
        /// </summary>
        private SyncResult<T> UpdateLastResultMapFor<T>(DataSetSyncAgent aAgent, Guid aServerSyncStamp) where T : DataSet, new()
        {
            if (ShouldForceUpdate<T>(aAgent, aServerSyncStamp))
            {
                Logger.Log(this, Level.Info, "Clearing cache and refetching data.");
                ForceUpdate<T>(aAgent);
            }

            return SyncDataFor<T>(aAgent);
        }

        /// <summary>
        /// Checks three reasons in order and returns true at the first that holds: an empty or
        /// mismatched client stamp; time since the agent's current anchor beyond
        /// LastSyncExpiryTime; or the oldest delete data being older than the type's delete expiry
        /// plus one day.
        /// </summary>
        private bool ShouldForceUpdate<T>(DataSetSyncAgent aAgent, Guid aServerSyncStamp) where T : DataSet, new()
        {
            var lType = typeof(T);

            var lDataSet = aAgent.CurrentData();
            var lClientSyncStamp = mSyncStampExtractorMap[lType](lDataSet);
            var lLastSyncTime = aAgent.CurrentAnchor();
            var lSinceLastSync = DateTime.UtcNow.Subtract(lLastSyncTime);
            var oldestDeleteData = DateTime.UtcNow.Subtract(aAgent.GetOldestDeleteData());

            // Example: with a delete expiry of 7 days the limit is 8 days. Delete data from 9 days
            // ago forces an update; data from 7.5 days ago does not.
            var lMaxTimeSinceLastDelete = mDeleteDataExpiryExtractor[lType].Invoke(lDataSet).Add(TimeSpan.FromDays(1));

            // An empty client stamp forces an update even when the server stamp is also empty.
            if (lClientSyncStamp == Guid.Empty || aServerSyncStamp != lClientSyncStamp)
            {
                Logger.Log(this, Level.Info, 
                    "Sync stamp change detected for {0}.  Server stamp: {1}, Client stamp: {2}",
                    lType, aServerSyncStamp, lClientSyncStamp);
                return true;
            }

            if (lSinceLastSync > Settings.Default.LastSyncExpiryTime)
            {
                Logger.Log(this, Level.Info, "Last sync age of {0} exceeds the expiry time of {1}", lSinceLastSync, Settings.Default.LastSyncExpiryTime);
                return true;
            }

            if (oldestDeleteData > lMaxTimeSinceLastDelete)
            {
                Logger.Log(this, Level.Info, "Oldest delete age of {0} exceeds the delete data expiry of {1}", oldestDeleteData, lMaxTimeSinceLastDelete);
                return true;
            }

            return false;
        }

        /// <summary>
        /// A merge failure is handled by forcing a full update; any other failure is logged and
        /// leaves the data null. InSyncWithServer is true only when the sync or the forced update
        /// returned data; otherwise the cached copy, if there is one, is returned instead.
        /// </summary>
        private SyncResult<T> SyncDataFor<T>(DataSetSyncAgent aAgent) where T : DataSet, new()
        {
            T lCurrentData = null;
            try
            {
                lCurrentData = (T)aAgent.SyncData();
            }
            catch (MergeFailedException ex)
            {
                LogException(ex, "Sync merge failure");

                lCurrentData = ForceUpdate<T>(aAgent);
            }
            catch (Exception ex)
            {
                LogException(ex, "Unknown sync failure");
            }

            var lSyncSuccessful = lCurrentData != null;

            if (lCurrentData == null)
            {
                // The latest set isn't available.  Fallback on the cache
                lCurrentData = DeserializeStoredData<T>();
            }

            // Update the cache since we have new data.
            StoreDataSet(lCurrentData);

            return new SyncResult<T>(lCurrentData, lSyncSuccessful);
        }

        private static void LogException(Exception aException, string aEventHeader)
        {
            Logger.Log(Level.Error, "{0} {1}", aEventHeader, aException);
        }

        /// <summary>
        /// Serializes and compresses outside the lock, so only the dictionary write happens under
        /// it. Null data is ignored and the previous bytes stay in place.
        /// </summary>
        private void StoreDataSet<T>(T aSyncData) where T : DataSet, new()
        {
            if (aSyncData != null)
            {
                var lBytes = Serializer.ToCompressedBytes<T>(aSyncData);
                lock (mSerializedDataSetMap)
                {
                    mSerializedDataSetMap[typeof(T)] = lBytes;
                }
            }
        }

        /// <summary>
        /// Copies the bytes out under the lock and decompresses them after releasing it; returns
        /// null when nothing was ever stored for T.
        /// </summary>
        private T DeserializeStoredData<T>() where T : DataSet, new()
        {
            byte[] lPreviouslySerializedData;
            bool lFound;
            lock (mSerializedDataSetMap)
            {
                lFound = mSerializedDataSetMap.TryGetValue(typeof(T), out lPreviouslySerializedData);
            }
            if (!lFound)
            {
                return null;
            }

            return Serializer.FromCompressedBytes<T>(lPreviouslySerializedData);
        }

        /// <summary>
        /// Runs T's refetch action. Non-null data replaces the agent's contents, and the agent's
        /// current data is returned. A null result clears the agent's cache and returns null. Any
        /// exception is logged rather than rethrown, and null is returned.
        /// </summary>
        private T ForceUpdate<T>(DataSetSyncAgent aAgent) where T : DataSet
        {
            try
            {
                var lForceUpdateData = mRefetchActionMap[typeof(T)]();
                if (lForceUpdateData != null)
                {
                    aAgent.ForceUpdate(lForceUpdateData);
                    return (T)aAgent.CurrentData();
                }

                aAgent.ClearCache();
                return null;
            }
            catch (Exception ex)
            {
                LogException(ex, "Error forcing update");
                return null;
            }
        }

        /// <summary>
        /// The first match in dictionary enumeration order wins. An empty metadata list matches the
        /// first agent, because All is true for no elements.
        /// </summary>
        private DataSetSyncAgent GetSyncAgentFor(IEnumerable<SyncTableMetadata> aTableMetadatas)
        {
            lock (mSyncAgentMap)
            {
                return mSyncAgentMap.Values.FirstOrDefault(aAgent => 
                        aTableMetadatas.All(aMetadata => 
                            aAgent.CurrentData().Tables.Contains(aMetadata.TableName)));
            }
        }
    }
}
