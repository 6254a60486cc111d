/*
 * Serves a Sync Framework server endpoint by handing each call to a SqlServerSyncProvider, after
 * logging the client, originator and session IDs at debug level. The Binary variants exchange the
 * DataSet as GZip-compressed bytes. ApplyChangesBinary unpacks them and calls ApplyChanges, while
 * GetChangesBinary calls GetChanges and packs its DataSet as a compressed diffgram. GetChanges
 * also bumps two performance counters when those counters were created.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.ServiceModel;

using Microsoft.Synchronization.Data;

using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Diagnostics;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
    /// <summary>
    /// PerCall means each call gets a new instance and so a new provider; no provider is shared
    /// across calls.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class SyncService : ISyncService
    {
        private readonly SqlServerSyncProvider mServerSyncProvider;

        public SyncService()
        {
            // Instantiate the Sql Server Sync Provider
            mServerSyncProvider = new SqlServerSyncProvider();
        }

        #region ISyncService Methods

        public SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession)
        {
            Log("ApplyingChanges", syncSession);

            return mServerSyncProvider.ApplyChanges(groupMetadata, dataSet, syncSession);
        }

        /// <summary>
        /// This logs twice, once here and once in ApplyChanges; the bytes must be a GZip stream of
        /// a DataSet in the form the shared Serializer reads.
        /// </summary>
        public SyncContext ApplyChangesBinary(SyncGroupMetadata groupMetadata, byte[] dataSetSurrogate, SyncSession syncSession)
        {
            Log("ApplyChangesBinary", syncSession);
            DataSet dataSet = Serializer.FromCompressedBytes<DataSet>(dataSetSurrogate, CompressionType.GZipStream);

            return ApplyChanges(groupMetadata, dataSet, syncSession);
        }

        public SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession)
        {
            Log("GetChanges", syncSession);

            SyncContext context = mServerSyncProvider.GetChanges(groupMetadata, syncSession);

            // The counters are skipped when their creation failed, and the call still returns its
            // context.
            if (EnterpriseConfigServicePerformanceCounters.Instance.CreatedSuccessfully)
            {
                EnterpriseConfigServicePerformanceCounters.Instance.TotalSyncGetChangesRequestOps.Increment();
                EnterpriseConfigServicePerformanceCounters.Instance.NumberOfSyncGetChangesRequestsSinceLastSyncStampSet.Increment();
            }

            return context;
        }

        public SyncContext GetChangesBinary(SyncGroupMetadata groupMetadata, SyncSession syncSession, out byte[] dataSetSurrogateByteArray)
        {
            Log("GetChangesBinary", syncSession);

            // Going through GetChanges means each binary call also increments the counters and
            // writes a second log line.
            SyncContext context = GetChanges(groupMetadata, syncSession);

            // This is where we translate the dataset to a "serializable" form and then return to the client in that form.
            // This should eliminate most, if not all compatibility problems with older versions of .NET in the test environment.
            dataSetSurrogateByteArray = Serializer.ToCompressedDiffGram<DataSet>(context.DataSet, CompressionType.GZipStream);

            // Now that we'ved serialized the data, clear it out in the context so that we don't get the dreaded serialization exception
            context.DataSet = null;
            // The returned context carries neither DataSet nor GroupProgress; the rows reach the
            // client only through the out byte array.
            context.GroupProgress = null;

            return context;
        }

        public SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession)
        {
            Log("GetSchema", syncSession);

            return mServerSyncProvider.GetSchema(tableNames, syncSession);
        }

        public SyncServerInfo GetServerInfo(SyncSession syncSession)
        {
            Log("GetServerInfo", syncSession);

            return mServerSyncProvider.GetServerInfo(syncSession);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// All three IDs are read off the session, so syncSession must not be null for any public
        /// method.
        /// </summary>
        private static void Log(string aMessageHeader, SyncSession aSyncSession)
        {
            Logger.Log(Level.Debug, new Token(typeof(SyncService)), "{0} | ClientId: {1} | OriginatorId: {2} | SessionId: {3}", 
                                        aMessageHeader, aSyncSession.ClientId, aSyncSession.OriginatorId, aSyncSession.SessionId);
        }

        #endregion
    }
}
