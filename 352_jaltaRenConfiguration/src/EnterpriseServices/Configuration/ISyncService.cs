/*
 * Exposes the server side of a Sync Framework synchronization over WCF. It provides server info,
 * the schema for named tables, and applying or getting changes within a SyncSession.
 */
using System.ServiceModel;

using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
using System.Collections.ObjectModel;
using System.Data;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration
{
  [ServiceContract()]
  public interface ISyncService
  {
    [OperationContract()]
    SyncServerInfo GetServerInfo(SyncSession syncSession);

    [OperationContract()]
    SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession);

    [OperationContract()]
    SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession);

    /// <summary>
    /// The binary forms carry the data set as a byte array instead of a DataSet; GetChangesBinary
    /// returns it through an out parameter that WCF sends back in the reply.
    /// </summary>
    [OperationContract()]
    SyncContext ApplyChangesBinary(SyncGroupMetadata groupMetadata, byte[] dataSetSurrogate, SyncSession syncSession);

    [OperationContract()]
    SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession);

    [OperationContract()]
    SyncContext GetChangesBinary(SyncGroupMetadata groupMetadata, SyncSession syncSession, out byte[] dataSetSurrogateByteArray);
  }
}
