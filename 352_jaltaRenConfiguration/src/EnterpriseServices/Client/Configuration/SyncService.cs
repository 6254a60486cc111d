/*
 * Client-side proxy for the configuration sync service, implementing the same ISyncService
 * contract as the server so that sync code can call it as if it were local. Calls are forwarded to
 * an inner channel: either the one set up by the base class, or a SOAP proxy when the Webservice
 * transport is chosen. When a transport is active and the SendSyncDeltasInBinary setting is on,
 * change sets travel as compressed byte arrays instead of DataSets. GetChanges can also try a
 * locally computed change set first and skip the remote call.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.ServiceModel;

using Microsoft.Synchronization.Data;
using jaltaRen.Configuration.EnterpriseServices.SyncServices;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Framework.Common.Reflection;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration
{
    /// <summary>
    /// Provides configuration sync services.
    /// </summary>
    public class SyncService : ServiceProxyBase<jaltaRen.Configuration.EnterpriseServices.Configuration.ISyncService>, jaltaRen.Configuration.EnterpriseServices.Configuration.ISyncService
    {
        /// <summary>
        /// Assembly-qualified name of the server-side SyncService type, computed once per process
        /// and returned as ServerType.
        /// </summary>
        private static readonly string ServiceName = TypeUtil.GetAssemblyQualifiedName<jaltaRen.Configuration.EnterpriseServices.Configuration.SyncService>(false);
        /// <summary>
        /// Set once at construction; when true, GetChanges consults the local DataSetSyncFactory
        /// before going remote.
        /// </summary>
        private readonly bool mCompareChangesLocally;

        /// <summary>
        /// Local comparison is enabled whenever the current transport is anything other than None.
        /// </summary>
        public SyncService()
            : this(ProxyHelper.GetCurrentTransport() != ProxyTransport.None)
        {
        }

        public SyncService(bool aCompareChangesLocally)
            : this(ProxyHelper.GetCurrentTransport(), aCompareChangesLocally)
        { }

        public SyncService(ProxyTransport transport, bool aCompareChangesLocally)
            : base(transport)
        {
            mCompareChangesLocally = aCompareChangesLocally;
        }
        
        /// <summary>
        /// With a transport active and binary deltas enabled, the DataSet is compressed and sent
        /// through ApplyChangesBinary; otherwise the DataSet itself is passed to the inner channel.
        /// </summary>
        public SyncContext ApplyChanges(SyncGroupMetadata aGroupMetadata, DataSet aDataSet, SyncSession aSyncSession)
        {
            if ((ProxyHelper.GetCurrentTransport() != ProxyTransport.None)
                && (Properties.Settings.Default.SendSyncDeltasInBinary))
            {
                byte[] byteArray = Serializer.ToCompressedBytes(aDataSet);
                return ApplyChangesBinary(aGroupMetadata, byteArray, aSyncSession);
            }
            return CallInnerChannelWithRetry(() => InnerChannel.ApplyChanges(aGroupMetadata, aDataSet, aSyncSession));
        }

        public SyncContext ApplyChangesBinary(SyncGroupMetadata aGroupMetadata, byte[] aDataSetSurrogate, SyncSession aSyncSession)
        {
            return CallInnerChannelWithRetry(() => InnerChannel.ApplyChangesBinary(aGroupMetadata, aDataSetSurrogate, aSyncSession));
        }

        public SyncContext GetChanges(SyncGroupMetadata aGroupMetadata, SyncSession aSyncSession)
        {
            byte[] syncArray;
            // A non-null local result is returned with no remote call. A null result falls through
            // to the same transport choice the non-local path makes below.
            if (mCompareChangesLocally)
            {
                SyncContext localChanges = DataSetSyncFactory.GetInstance().GetChanges(aGroupMetadata, aSyncSession);
                if (localChanges != null)
                {
                    return localChanges;
                }
                if ((ProxyHelper.GetCurrentTransport() != ProxyTransport.None)
                && (Properties.Settings.Default.SendSyncDeltasInBinary))
                {
                    // The byte array written to syncArray is discarded here; only the SyncContext
                    // reaches the caller.
                    return GetChangesBinary(aGroupMetadata, aSyncSession, out syncArray);
                }
                return CallInnerChannelWithRetry(() => InnerChannel.GetChanges(aGroupMetadata, aSyncSession));
            }
            
            if ((ProxyHelper.GetCurrentTransport() != ProxyTransport.None)
                && (Properties.Settings.Default.SendSyncDeltasInBinary))
            {
                return GetChangesBinary(aGroupMetadata, aSyncSession, out syncArray);
            }
            return CallInnerChannelWithRetry(() => InnerChannel.GetChanges(aGroupMetadata, aSyncSession));
        }

        public SyncContext GetChangesBinary(SyncGroupMetadata aGroupMetadata, SyncSession aSyncSession, out byte[] aDataSetSurrogateByteArray)
        {
            SyncContext syncContext;

            // One manual retry: a CommunicationException that is not a FaultException triggers a
            // single second attempt, and a second failure propagates. FaultException derives from
            // CommunicationException and carries a reply sent by the server, so it is rethrown
            // immediately rather than retried.
            try
            {
                syncContext = InnerChannel.GetChangesBinary(aGroupMetadata, aSyncSession, out aDataSetSurrogateByteArray);
            }
            catch (CommunicationException ce)
            {
                if (ce is FaultException)
                {
                    throw;
                }
                syncContext = InnerChannel.GetChangesBinary(aGroupMetadata, aSyncSession, out aDataSetSurrogateByteArray);
            }

            // Only with this setting on are the compressed diffgram bytes turned back into a
            // DataSet, and group progress built from it. Otherwise the caller gets the context as
            // the server filled it, with the raw bytes in the out parameter.
            if (Properties.Settings.Default.DeserializeSyncDataSets)
            {
                var changesDataSet = Serializer.FromCompressedDiffGram(aDataSetSurrogateByteArray);
                syncContext.DataSet = changesDataSet;
                syncContext.GroupProgress = new SyncGroupProgress(aGroupMetadata, changesDataSet);
            }
            
            return syncContext;
        }

        /// <summary>
        /// Retrieves schema for the specified tables.
        /// </summary>
        public SyncSchema GetSchema(Collection<string> aTableNames, SyncSession aSyncSession)
        {
            return CallInnerChannelWithRetry(() => InnerChannel.GetSchema(aTableNames, aSyncSession));
        }

        public SyncServerInfo GetServerInfo(SyncSession aSyncSession)
        {
            return CallInnerChannelWithRetry(() => InnerChannel.GetServerInfo(aSyncSession));
        }

        protected override string ServerType
        {
            get { return ServiceName; }
        }

        protected override void ConfigureProxy()
        {
            base.ConfigureProxy();

            // Other transports keep the channel set up by the base class. The Webservice transport
            // replaces it with a SOAP proxy that ProxyHelper configures first.
            if (Transport == ProxyTransport.Webservice)
            {
                var wsClient = new SyncServiceWebProxy();

                ProxyHelper.ConfigureProxy(wsClient);

                m_innerChannel = wsClient;
            }
        }
    }
}
