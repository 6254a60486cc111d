/*
 * Exposes a server-side sync endpoint that hands each request to a SQL Server sync provider,
 * logging the client, originator and session IDs first. The binary variants wrap the plain
 * methods: ApplyChangesBinary decompresses a GZip byte array into a DataSet before applying it,
 * and GetChangesBinary compresses the fetched DataSet into an out byte array. GetChanges also
 * bumps two performance counters when they were created. Because the instance mode is per call,
 * every request builds its own provider, and no state is shared between calls.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.ServiceModel;

using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;

using Microsoft.Synchronization.Data;

namespace jaltaRen.EnterpriseServices.Configuration
{
  [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
  public class SyncService : ISyncService
  {
    #region ISyncService Members
    public SyncService()
    {
      mServerSyncProvider = new SqlServerSyncProvider();
    }

    /// <summary>
    /// Logs "ApplyingChanges", so a call through ApplyChangesBinary writes two log entries.
    /// </summary>
    public SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession)
    {
      Log("ApplyingChanges", syncSession);
      return ((ServerSyncProvider)mServerSyncProvider).ApplyChanges(groupMetadata, dataSet, syncSession);
    }

    public SyncContext ApplyChangesBinary(SyncGroupMetadata groupMetadata, byte[] dataSetSurrogate, SyncSession syncSession)
    {
      Log("ApplyChangesBinary", syncSession);
      // The bytes must be GZip-compressed data that the serializer can turn back into a DataSet.
      DataSet ds = Serializer.FromCompressedBytes<DataSet>(dataSetSurrogate, CompressionType.GZipStream);
      return this.ApplyChanges(groupMetadata, ds, syncSession);
    }

    public SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession)
    {
      Log("GetChanges", syncSession);

      SyncContext results = ((ServerSyncProvider)mServerSyncProvider).GetChanges(groupMetadata, syncSession);

      // Counters are skipped rather than touched when their creation failed, so a missing counter
      // category does not fail the sync request.
      if (EnterpriseConfigServicePerformanceCounters.Instance.CreatedSuccessfully)
      {
        EnterpriseConfigServicePerformanceCounters.Instance.TotalSyncGetChangesRequestOps.Increment();
        EnterpriseConfigServicePerformanceCounters.Instance.NumberOfSyncGetChangesRequestsSinceLastSyncStampSet.Increment();
      }
      return results;
    }

    public SyncContext GetChangesBinary(SyncGroupMetadata groupMetadata, SyncSession syncSession, out byte[] dataSetSurrogateByteArray)
    {
      Log("GetChangesBinary", syncSession);

      // Goes through GetChanges rather than the provider, so this call also logs twice and
      // increments the counters once.
      SyncContext results = this.GetChanges(groupMetadata, syncSession);
      // Only the DataSet is compressed; the returned SyncContext keeps its other fields.
      dataSetSurrogateByteArray = Serializer.ToCompressedDiffGram<DataSet>(results.DataSet, CompressionType.GZipStream);

      //so we don't send the entire dataset back across
      results.DataSet = null;
      // Group progress is dropped too, leaving the caller with the byte array as its only copy of
      // the changed data.
      results.GroupProgress = null;
      return results;
    }

    public SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession)
    {
      Log("GetSchema", syncSession);
      return ((ServerSyncProvider)mServerSyncProvider).GetSchema(tableNames, syncSession);
    }

    public SyncServerInfo GetServerInfo(SyncSession syncSession)
    {
      Log("GetServerInfo", syncSession);
      return ((ServerSyncProvider)mServerSyncProvider).GetServerInfo(syncSession);
    }
    #endregion

    /// <summary>
    /// The session must not be null: its IDs are read here before any provider call.
    /// </summary>
    private static void Log(string aMessageHeader, SyncSession aSyncSession)
    {
      Logger.Log(Level.Notify, new Token(typeof(SyncService)), "{0} | ClientId: {1} | OriginatorId: {2} | SessionId: {3}", 
                 aMessageHeader,
                 aSyncSession.ClientId,
                 aSyncSession.OriginatorId,
                 aSyncSession.SessionId);
    }

    /// <summary>
    /// Created in the constructor and never replaced; with per-call instancing it lives for one
    /// request.
    /// </summary>
    private readonly SqlServerSyncProvider mServerSyncProvider;
  }
}
