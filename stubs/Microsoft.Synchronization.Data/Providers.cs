// Stand-in for Sync Services for ADO.NET (Microsoft.Synchronization.Data): the provider contracts
// that a SyncAgent drives, and the proxy that hands the server side on to a service object.
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Reflection;

namespace Microsoft.Synchronization.Data
{
    /// <summary>The local store: it hands out its own changes and takes the server's, keeping anchors by table.</summary>
    public abstract class ClientSyncProvider : IDisposable
    {
        public abstract Guid ClientId { get; set; }
        public abstract SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession);
        public abstract SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession);
        public abstract SyncAnchor GetTableReceivedAnchor(string tableName);
        public abstract SyncAnchor GetTableSentAnchor(string tableName);
        public abstract void SetTableReceivedAnchor(string tableName, SyncAnchor anchor);
        public abstract void BeginTransaction(SyncSession syncSession);
        public abstract void EndTransaction(bool commit, SyncSession syncSession);
        public abstract void Dispose();

        /// <summary>A provider that tracks sent anchors itself overrides this.</summary>
        public virtual void SetTableSentAnchor(string tableName, SyncAnchor anchor) { }

        /// <summary>A provider that can create the tables it lacks overrides this.</summary>
        public virtual void CreateSchema(SyncTable syncTable, SyncSchema syncSchema)
        {
            throw new NotSupportedException("This client provider does not create tables.");
        }
    }

    /// <summary>The server store.</summary>
    public abstract class ServerSyncProvider : IDisposable
    {
        public abstract SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession);
        public abstract SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession);
        public abstract SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession);
        public abstract SyncServerInfo GetServerInfo(SyncSession syncSession);
        public virtual void Dispose() { }
    }

    /// <summary>
    /// A server provider that forwards each call to a service object (a WCF or web service client)
    /// holding methods of the same names and parameters.
    /// </summary>
    public class ServerSyncProviderProxy : ServerSyncProvider
    {
        private readonly object mServiceProxy;

        public ServerSyncProviderProxy(object serviceProxy)
        {
            if (serviceProxy == null) throw new ArgumentNullException("serviceProxy");
            mServiceProxy = serviceProxy;
        }

        public override SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession)
        {
            return (SyncContext)Call("ApplyChanges", groupMetadata, dataSet, syncSession);
        }

        public override SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession)
        {
            return (SyncContext)Call("GetChanges", groupMetadata, syncSession);
        }

        public override SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession)
        {
            return (SyncSchema)Call("GetSchema", tableNames, syncSession);
        }

        public override SyncServerInfo GetServerInfo(SyncSession syncSession)
        {
            return (SyncServerInfo)Call("GetServerInfo", syncSession);
        }

        public override void Dispose()
        {
            var lDisposable = mServiceProxy as IDisposable;
            if (lDisposable != null) lDisposable.Dispose();
        }

        private object Call(string methodName, params object[] args)
        {
            foreach (MethodInfo lMethod in mServiceProxy.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (lMethod.Name != methodName || lMethod.GetParameters().Length != args.Length) continue;
                try
                {
                    return lMethod.Invoke(mServiceProxy, args);
                }
                catch (TargetInvocationException ex)
                {
                    throw ex.InnerException ?? ex;
                }
            }
            throw new MissingMethodException(mServiceProxy.GetType().FullName, methodName);
        }
    }
}
