/*
 * Client-side proxy for the enterprise configuration service. Each public operation forwards a
 * request to the inner channel through CallInnerChannelWithRetry. Reads of several configuration
 * data sets go through GetResponseAndUpdateCache, which serves cached responses when it can, falls
 * back to the cached data set when the server call fails, and then strips rows the current
 * principal may not see. Writes clear the shared memory cache after the server call, so the next
 * read goes back to the server. Under normal transport, events attach directly to the inner
 * channel's event of the same name, whose name is read from the call stack; other transports use
 * remote event subscriptions instead. A configuration-changed event triggers a throttled reload of
 * cached data sets, and the local entity-data-changed path syncs the YourSite data set, retrying
 * on a timer when one exists.
 */
#region Directives

using System;
using System.Collections.Generic;
using jaltaRen.EnterpriseServices.Client.Communications;
using jaltaRen.EnterpriseServices.Configuration;
using jaltaRen.EnterpriseServices.Client.Configuration.Proxies;
using jaltaRen.EnterpriseServices.Configuration.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.Diagnostics;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.SyncServices;
using jaltaRen.EnterpriseServices.Types;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using System.Reflection;
using System.Diagnostics;
using jaltaRen.Security;
using System.Data;
using System.Security.Principal;
using jaltaRen.EnterpriseServices.Properties;
using System.Threading;
using jaltaRen.EnterpriseServices;
using jaltaRen.EnterpriseServices.Client.Messaging;
using jaltaRen.EnterpriseServices.Configuration.Sync;

#endregion

namespace jaltaRen.EnterpriseServices.Client.Configuration
{
    /// <summary>
    /// Implements IEnterpriseConfigService by delegating to the InnerChannel supplied by
    /// ServiceProxyBase. Most methods are thin wrappers around CallInnerChannelWithRetry, with
    /// cache-aware reads, role filtering and event routing layered on top.
    /// </summary>
    public class EnterpriseConfigService : ServiceProxyBase<IEnterpriseConfigService>, IEnterpriseConfigService
    {
        #region Delegates

        /// <summary>
        /// Matches the signature of the inner channel's request/response methods, so a method group
        /// such as InnerChannel.GetAgentData can be handed to the generic cache and update helpers.
        /// </summary>
        private delegate T CallServerHandler<T, C>(C aRequest) where T : Response where C : Request;

        #endregion

        #region Constants

        /// <summary>
        /// Returned by ServerType as the assembly-qualified type name of the server-side service
        /// this proxy addresses.
        /// </summary>
        private const string mServiceName = "jaltaRen.EnterpriseServices.Configuration.EnterpriseConfigService, jaltaRen.EnterpriseServices";

        #endregion

        #region Locals

        //Events
        private int delCount;

        /// <summary>
        /// Each event keeps a pair of fields: the local delegate chain to invoke when the remote
        /// event arrives, and the RemoteEvent subscription that delivers it. Both are passed by ref
        /// to AddEvent/RemoveEvent, which fill or empty them. Under normal transport with a
        /// matching proxy event, they stay unused.
        /// </summary>
        private EventHandler<BackupStartedEventArgs> mBackupStartedEventHandler;
        private RemoteEvent mBackupStartedEvent;

        private EventHandler<BackupCompleteEventArgs> mBackupCompleteEventHandler;
        private RemoteEvent mBackupCompleteEvent;

        private EventHandler<RestoreStartedEventArgs> mRestoreStartedEventHandler;
        private RemoteEvent mRestoreStartedEvent;

        private EventHandler<RestoreCompleteEventArgs> mRestoreCompleteEventHandler;
        private RemoteEvent mRestoreCompleteEvent;

        private EventHandler<ServerAddressChangedEventArgs> mServerAddressChangedEventHandler;
        private RemoteEvent mServerAddressChangedEvent;

        private EventHandler<ReceivedEventArgs> mMitaiSyncAllDevicesHandler;
        private RemoteEvent mMitaiSyncAllDevicesEvent;

        /// <summary>
        /// Uses the untyped RemoteEventReceivedDelegate, so subscribers receive the raw
        /// ReceivedEventArgs rather than converted event args.
        /// </summary>
        private RemoteEventReceivedDelegate mConfigurationDataChangedEventHandler;
        private RemoteEvent mConfigurationDataChangedEvent;

        /// <summary>
        /// Static, so it is shared by every instance and every request type. A failure in any
        /// cached read sets it, and the next cached read of any type ignores its cache hit,
        /// refetches and resets it. For example, a failed GetAgentData followed by a GetQueueData
        /// that has a cache hit still calls the server for queue data.
        /// </summary>
        private static bool mIsCacheDirty = false;

        /// <summary>
        /// One lock per request type. Concurrent reads of the same data set run one after another,
        /// while reads of different data sets proceed in parallel. Every request type passed to
        /// GetResponseAndUpdateCache needs an entry here, or the dictionary indexer throws
        /// KeyNotFoundException before any work is done.
        /// </summary>
        private static readonly IDictionary<Type, object> mLockObjects = new Dictionary<Type, object>
        {
            { typeof(GetAgentDataRequest), new object() },
            { typeof(GetCallAccountingDataRequest), new object() },
            { typeof(GetEmailContactsDataRequest), new object() },
            { typeof(GetEmployeeDataRequest), new object() },
            { typeof(GetEnterpriseDataRequest), new object() },
            { typeof(GetExtensionDataRequest), new object() },
            { typeof(GetIQDataRequest), new object() },
            { typeof(GetQueueDataRequest), new object() },
            { typeof(GetWallboardDataRequest), new object() },
            { typeof(GetYourSiteDataRequest), new object() }
        };

        /// <summary>
        /// Serializes handling of configuration-changed remote events across all instances and
        /// guards mLastConfigChanged.
        /// </summary>
        private static readonly object mLockObject = new object();

        /// <summary>
        /// Time of the last completed reload. Starting at MinValue makes the first
        /// configuration-changed event always exceed the threshold.
        /// </summary>
        private static DateTime mLastConfigChanged = DateTime.MinValue;
        /// <summary>
        /// Read once from settings when the type is initialized. It is used as both the delay and
        /// the period of the retry timer.
        /// </summary>
        private static readonly TimeSpan mRetryInterval = Settings.Default.SyncFailureRetryInterval;

        /// <summary>
        /// Null under normal transport, so StartTimer, StopTimer and Dispose skip it there.
        /// </summary>
        private readonly Timer mRetryTimer;

        private EventHandler<EntityDataChangedEventArgs> mEntityDataChangedHandler;
        private RemoteEvent mEntityDataChangedEvent;

        /// <summary>
        /// Ensures this instance subscribes its own OnEntityDataChanged only once, however many
        /// ResilientConfigDataChanged handlers are added. It also tells Dispose whether there is a
        /// subscription to undo.
        /// </summary>
        private bool mIsRegisteredForLocalDataChanged;

        #endregion

        #region Constructors

        static EnterpriseConfigService()
        {
        }

        /// <summary>
        /// Uses the transport ProxyHelper reports as current.
        /// </summary>
        public EnterpriseConfigService()
            : this(ProxyHelper.GetCurrentTransport())
        {
        }

        public EnterpriseConfigService(ProxyTransport transport)
            : base(transport)
        {
            // The retry timer is only created for non-normal transports. The single-argument Timer
            // constructor leaves it disabled until StartTimer sets a due time.
            if (transport != ProxyTransport.Normal)
            {
                mRetryTimer = new Timer(OnRetryTimerElapsed);
            }
        }

        #endregion

        #region Public Methods

        public BackupResponse Backup(BackupRequest request)
        {
            // Unlike BeginBackup, this leaves RequestIdentity as the caller set it.
            return CallInnerChannelWithRetry(() => InnerChannel.Backup(request));
        }

        public void BeginBackup(BackupRequest aRequest)
        {
            // Fills in the current identity only when the request carries none, so an identity set
            // by the caller is kept. The request object is modified in place.
            if (aRequest.RequestIdentity == null)
            {
                aRequest.RequestIdentity = Authentication.Instance.CurrentIdentity;
            }

            CallInnerChannelWithRetry(() => InnerChannel.BeginBackup(aRequest));
        }

        public BackupResponse MccBackup(MccBackupRequest request)
        {
            return CallInnerChannelWithRetry(() => InnerChannel.MccBackup(request));
        }

        /// <summary>
        /// The server cache is cleared first; if that call throws, the local memory cache is left
        /// as it is.
        /// </summary>
        public void ClearCache(ClearCacheRequest aRequest)
        {
            CallInnerChannelWithRetry(() => InnerChannel.ClearCache(aRequest));

            // If the server is told to clear its cache, clear my cache too
            Cache.ClearCache();
        }

        /// <summary>
        /// Filtering is switched on for agent, employee, extension and queue data, the four data
        /// set types FilterDataSetByRole knows how to filter.
        /// </summary>
        public GetAgentDataResponse GetAgentData(GetAgentDataRequest aRequest)
        {
            return GetResponseAndUpdateCache<GetAgentDataResponse,GetAgentDataRequest>(
                aRequest,
                "DSAgent",
                InnerChannel.GetAgentData,
                true);
        }
        
        public GetBackupFileListResponse GetBackupFileList(GetBackupFileListRequest request)
        {
            return CallInnerChannelWithRetry(() => InnerChannel.GetBackupFileList(request));
        }

        public GetEmployeeDataResponse GetEmployeeData(GetEmployeeDataRequest aRequest)
        {
            return GetResponseAndUpdateCache<GetEmployeeDataResponse, GetEmployeeDataRequest>(
                aRequest,
                "DSEmployee",
                InnerChannel.GetEmployeeData,
                true);
        }

        /// <summary>
        /// Enterprise, contact and IQ data are returned without role filtering.
        /// </summary>
        public GetEnterpriseDataResponse GetEnterpriseData(GetEnterpriseDataRequest aRequest)
        {
            return GetResponseAndUpdateCache<GetEnterpriseDataResponse, GetEnterpriseDataRequest>(
                aRequest,
                "DSEnterprise",
                InnerChannel.GetEnterpriseData, 
                false);
        }

        public GetEmailContactsDataResponse GetEmailContactsData(GetEmailContactsDataRequest aRequest)
        {
            return GetResponseAndUpdateCache<GetEmailContactsDataResponse, GetEmailContactsDataRequest>(
                aRequest,
                "DSContacts",
                InnerChannel.GetEmailContactsData, 
                false);
        }

        public GetExtensionDataResponse GetExtensionData(GetExtensionDataRequest aRequest)
        {
            return GetResponseAndUpdateCache<GetExtensionDataResponse, GetExtensionDataRequest>(
                aRequest,
                "DSExtension",
                InnerChannel.GetExtensionData,
                true);
        }

        public GetIQDataResponse GetIQData(GetIQDataRequest aRequest)
        {
            return GetResponseAndUpdateCache<GetIQDataResponse, GetIQDataRequest>(
                aRequest,
                "DSIQ",
                InnerChannel.GetIQData,
                false);
        }

        /// <summary>
        /// Schedule data bypasses the cache helper, so each call goes to the server.
        /// </summary>
        public GetScheduleDataResponse GetScheduleData(GetScheduleDataRequest request)
        {
            return CallInnerChannelWithRetry(() => InnerChannel.GetScheduleData(request));
        }

        public GetQueueDataResponse GetQueueData(GetQueueDataRequest aRequest)
        {
            return GetResponseAndUpdateCache<GetQueueDataResponse, GetQueueDataRequest>(
                aRequest,
                "DSQueue",
                InnerChannel.GetQueueData,
                true);
        }
      

        /// <summary>
        /// Also bypasses the cache helper, so wallboard data is always fetched from the server.
        /// </summary>
        public GetWallboardDataResponse GetWallboardData(GetWallboardDataRequest aRequest)
        {
            return CallInnerChannelWithRetry(() => InnerChannel.GetWallboardData(aRequest));
        }

        public GetYourSiteDataResponse GetYourSiteData(GetYourSiteDataRequest aRequest)
        {
            // Passing false here because YourSite should not look in cache when requested to do so by the settings form etc.
            // Returns configured sortings rather than the sortings from the products list.
            return GetResponseAndUpdateCache<GetYourSiteDataResponse, GetYourSiteDataRequest>(
                aRequest,
                "DSYourSite",
                InnerChannel.GetYourSiteData,
                false,
                false);
        }

        public PreprocessQuickConfigurationResponse PreProcessQuickConfiguration(PreprocessQuickConfigurationRequest aRequest)
        {
            return CallInnerChannelWithRetry(() => InnerChannel.PreProcessQuickConfiguration(aRequest));
        }

        public ProcessQuickConfigurationResponse ProcessQuickConfiguration(ProcessQuickConfigurationRequest aRequest)
        {
            return CallInnerChannelWithRetry(() => InnerChannel.ProcessQuickConfiguration(aRequest));
        }        

        /// <summary>
        /// Like the other writes, this goes through UpdateData, which clears the local memory cache
        /// once the server call returns.
        /// </summary>
        public RegisterEnterpriseComputerResponse RegisterEnterpriseComputer(RegisterEnterpriseComputerRequest aRequest)
        {
            return UpdateData<RegisterEnterpriseComputerResponse, RegisterEnterpriseComputerRequest>(InnerChannel.RegisterEnterpriseComputer, aRequest);
        }

        public RestoreResponse Restore(RestoreRequest aRequest)
        {
            if (aRequest.RequestIdentity == null)
            {
                aRequest.RequestIdentity = Authentication.Instance.CurrentIdentity;
            }

            // A restore can take much longer than a normal call. The timeout is raised to 20
            // minutes for this one call and put back in finally, even when the call throws.
            TimeSpan originalTimeout = GetOperationTimeout();
            RestoreResponse result;
            try
            {
                SetOperationTimeout(TimeSpan.FromMinutes(20));
                result = CallInnerChannelWithRetry(() => InnerChannel.Restore(aRequest));
            }
            finally
            {
                // A failed restore propagates out of this method, so the cache clear below runs
                // only after a successful call.
                SetOperationTimeout(originalTimeout);
            }

            // clear out cache as new one on restored server
            Cache.ClearCache();

            return result;
        }

        /// <summary>
        /// Same identity fill as BeginBackup. Unlike Restore, it neither extends the timeout nor
        /// clears the cache here.
        /// </summary>
        public void BeginRestore(RestoreRequest aRequest)
        {
            if (aRequest.RequestIdentity == null)
            {
                aRequest.RequestIdentity = Authentication.Instance.CurrentIdentity;
            }

            CallInnerChannelWithRetry(() => InnerChannel.BeginRestore(aRequest));
        }     

        public UpdateAgentDataResponse UpdateAgentData(UpdateAgentDataRequest aRequest)
        {
            return UpdateData<UpdateAgentDataResponse, UpdateAgentDataRequest>(InnerChannel.UpdateAgentData, aRequest);
        }

        public UpdateEmployeeDataResponse UpdateEmployeeData(UpdateEmployeeDataRequest aRequest)
        {
            return UpdateData<UpdateEmployeeDataResponse, UpdateEmployeeDataRequest>(InnerChannel.UpdateEmployeeData, aRequest);
        }

        public UpdateEnterpriseDataResponse UpdateEnterpriseData(UpdateEnterpriseDataRequest aRequest)
        {
            return UpdateData<UpdateEnterpriseDataResponse, UpdateEnterpriseDataRequest>(InnerChannel.UpdateEnterpriseData, aRequest);
        }

        public UpdateExtensionDataResponse UpdateExtensionData(UpdateExtensionDataRequest aRequest)
        {
            return UpdateData<UpdateExtensionDataResponse, UpdateExtensionDataRequest>(InnerChannel.UpdateExtensionData, aRequest);
        }

        public UpdateIQDataResponse UpdateIQData(UpdateIQDataRequest aRequest)
        {
            return UpdateData<UpdateIQDataResponse, UpdateIQDataRequest>(InnerChannel.UpdateIQData, aRequest);
        }

        public UpdateQueueDataResponse UpdateQueueData(UpdateQueueDataRequest aRequest)
        {
            return UpdateData<UpdateQueueDataResponse, UpdateQueueDataRequest>(InnerChannel.UpdateQueueData, aRequest);
        }

        public UpdateServerAddressResponse UpdateServerAddress(UpdateServerAddressRequest aRequest)
        {
            return UpdateData<UpdateServerAddressResponse, UpdateServerAddressRequest>(InnerChannel.UpdateServerAddress, aRequest);
        }

        public UpdateWallboardDataResponse UpdateWallboardData(UpdateWallboardDataRequest aRequest)
        {
            return UpdateData<UpdateWallboardDataResponse, UpdateWallboardDataRequest>(InnerChannel.UpdateWallboardData, aRequest);
        }

        public UpdateYourSiteDataResponse UpdateYourSiteData(UpdateYourSiteDataRequest aRequest)
        {
            return UpdateData<UpdateYourSiteDataResponse, UpdateYourSiteDataRequest>(InnerChannel.UpdateYourSiteData, aRequest);
        }

        public UpgradeResponse Upgrade(UpgradeRequest request)
        {
            return CallInnerChannelWithRetry(() => InnerChannel.Upgrade(request));
        }

        /// <summary>
        /// Retried like the other calls; the parameterless overload below unwraps its SyncStamp.
        /// </summary>
        public GetSyncStampResponse GetSyncStamp(GetSyncStampRequest aRequest)
        {
            return CallInnerChannelWithRetry(() => InnerChannel.GetSyncStamp(aRequest));
        }

        public SetSyncStampResponse SetSyncStamp(SetSyncStampRequest aRequest)
        {
            return CallInnerChannelWithRetry(() => InnerChannel.SetSyncStamp(aRequest));
        }

        public SyncYourSiteResponse SyncYourSite(SyncYourSiteRequest aRequest)
        {
            // Counters are touched only when they were created successfully. This overload counts
            // as a compressed sync, while the Guid overload counts as a non-compressed one.
            if (EnterpriseConfigServicePerformanceCounters.Instance.CreatedSuccessfully)
            {
                // Increment YourSite Sync ops
                EnterpriseConfigServicePerformanceCounters.Instance.TotalClientSyncYourSiteCompressedOps.Increment();
                EnterpriseConfigServicePerformanceCounters.Instance.TotalClientSyncYourSiteCompressedOpsSinceLastEntityDataChanged.Increment();
            }

            // SyncDataSet either answers from the local compressed data set or forwards to the
            // server, depending on the request's CompareLocally flag.
            return SyncDataSet<SyncYourSiteRequest, SyncYourSiteResponse, DSYourSite>(aRequest, InnerChannel.SyncYourSite);
        }

        public DeleteTrackingCleanupResponse DeleteTrackingCleanup(DeleteTrackingCleanupRequest request)
        {
            return CallInnerChannelWithRetry(() => InnerChannel.DeleteTrackingCleanup(request));
        }

        #endregion

        #region public event handling

        /// <summary>
        /// Under normal transport the handler goes straight onto the inner channel's BackupStarted
        /// event. Otherwise it joins mBackupStartedEventHandler, and BackupStartedEventReceived
        /// invokes that chain when the remote event arrives.
        /// </summary>
        public event EventHandler<BackupStartedEventArgs> BackupStarted
        {
            add
            {
                AddEvent(value, ref mBackupStartedEventHandler, ref mBackupStartedEvent, BackupStartedEventReceived, "http://events.example/events/backupstarted.evt");
            }
            remove
            {
                RemoveEvent(value, ref mBackupStartedEventHandler, ref mBackupStartedEvent, BackupStartedEventReceived);
            }
        }

        /// <summary>
        /// BackupComplete, RestoreStarted, RestoreComplete and ServerAddressChanged follow the same
        /// pattern, each with its own field pair and listener.
        /// </summary>
        public event EventHandler<BackupCompleteEventArgs> BackupComplete
        {
            add
            {
                AddEvent(value, ref mBackupCompleteEventHandler, ref mBackupCompleteEvent, BackupCompleteEventReceived, "http://events.example/events/backupcomplete.evt");
            }
            remove
            {
                RemoveEvent(value, ref mBackupCompleteEventHandler, ref mBackupCompleteEvent, BackupCompleteEventReceived);
            }
        }

        public event EventHandler<RestoreStartedEventArgs> RestoreStarted
        {
            add
            {
                AddEvent(value, ref mRestoreStartedEventHandler, ref mRestoreStartedEvent, RestoreStartedEventReceived, "http://events.example/events/restorestarted.evt");
            }
            remove
            {
                RemoveEvent(value, ref mRestoreStartedEventHandler, ref mRestoreStartedEvent, RestoreStartedEventReceived);
            }
        }

        public event EventHandler<RestoreCompleteEventArgs> RestoreComplete
        {
            add
            {
                AddEvent(value, ref mRestoreCompleteEventHandler, ref mRestoreCompleteEvent, RestoreCompleteEventReceived, "http://events.example/events/restorecomplete.evt");
            }
            remove
            {
                RemoveEvent(value, ref mRestoreCompleteEventHandler, ref mRestoreCompleteEvent, RestoreCompleteEventReceived);
            }
        }

        public event EventHandler<ServerAddressChangedEventArgs> ServerAddressChanged
        {
            add
            {
                AddEvent(value, ref mServerAddressChangedEventHandler, ref mServerAddressChangedEvent, ServerAddressChangedEventReceived, "http://events.example/events/serveraddresschanged.evt");
            }
            remove
            {
                RemoveEvent(value, ref mServerAddressChangedEventHandler, ref mServerAddressChangedEvent, ServerAddressChangedEventReceived);
            }
        }

        /// <summary>
        /// Typed with ReceivedEventArgs itself, so InvokeHandler converts the incoming args to that
        /// same type before passing them on.
        /// </summary>
        public event EventHandler<ReceivedEventArgs> MitaiSyncAllDevices
        {
            add
            {
                AddEvent(value, ref mMitaiSyncAllDevicesHandler, ref mMitaiSyncAllDevicesEvent, MitaiSyncAllDevicesEventReceived, "http://events.example/events/mitaisyncalldevices.evt");
            }
            remove
            {
                RemoveEvent(value, ref mMitaiSyncAllDevicesHandler, ref mMitaiSyncAllDevicesEvent, MitaiSyncAllDevicesEventReceived);
            }
        }

        [Obsolete("Use EntityDataChanged or ResilientConfigurationChanged events")]
        // just kept for backwards compat
        public event RemoteEventReceivedDelegate ConfigurationDataChanged
        {
            add
            {
                // Under non-normal transport the handler joins the local chain, and the remote
                // event calls ConfigurationDataChangedEventReceived, which reloads caches before
                // invoking that chain.
                AddEvent(value, ref mConfigurationDataChangedEventHandler, ref mConfigurationDataChangedEvent, ConfigurationDataChangedEventReceived, "http://events.example/events/configurationdatachanged.evt");
            }
            remove
            {
                RemoveEvent(value, ref mConfigurationDataChangedEventHandler);
            }
        }

        /// <summary>
        /// Besides outside subscribers, registerLocalEntityDataChanged subscribes this instance's
        /// own OnEntityDataChanged here to drive YourSite syncs.
        /// </summary>
        public event EventHandler<EntityDataChangedEventArgs> EntityDataChanged
        {
            add
            {
                AddEvent(value, ref mEntityDataChangedHandler, ref mEntityDataChangedEvent, EntityDataChangedEventReceived, "http://events.example/events/entitydatachanged.evt");
            }
            remove
            {
                RemoveEvent(value, ref mEntityDataChangedHandler, ref mEntityDataChangedEvent, EntityDataChangedEventReceived);
            }
        }

        // this is only for internal use only between datamanagers and this service, never remote
        private event ResilientConfigDataChangedHandler ResilientConfigDataChangedStorage;

        /// <summary>
        /// subscribe for this event to get notified about the configuration changes
        /// Use this instead of EntityDataChanged based events
        /// </summary>
        public event ResilientConfigDataChangedHandler ResilientConfigDataChanged
        {
            // Registration is attempted on every add. A handler added before the identity is
            // registered for remote messages still stores fine, and a later add can then make the
            // subscription.
            add
            {
                // keep this here in this method s.t. serverproxy client will not try to subscribe for remote messages when its
                // just a method invoke sent by server.

                registerLocalEntityDataChanged();

                // These handlers are fired only by OnEntityDataChanged, after a YourSite sync
                // reports being in sync with the server.
                ResilientConfigDataChangedStorage += value;
            }
            remove
            {
                ResilientConfigDataChangedStorage -= value;
            }
        }

        #endregion

        #region Public Sync Methods

        /// <summary>
        /// Asks the server for its current sync stamp.
        /// </summary>
        public Guid GetSyncStamp()
        {
            return GetSyncStamp(new GetSyncStampRequest()).SyncStamp;
        }

        /// <summary>
        /// Guid.Empty means no stamp was given: GetSyncStamp(Guid) then fetches the server's
        /// current stamp before the data set factory syncs.
        /// </summary>
        public SyncResult<DSYourSite> SyncYourSite(Guid aSyncStamp)
        {
            if (EnterpriseConfigServicePerformanceCounters.Instance.CreatedSuccessfully)
            {
                // Increment YourSite Sync ops
                EnterpriseConfigServicePerformanceCounters.Instance.TotalClientSyncYourSiteNonCompressedOps.Increment();
                EnterpriseConfigServicePerformanceCounters.Instance.TotalClientSyncYourSiteNonCompressedOpsSinceLastEntityDataChanged.Increment();
            }

            return DataSetSyncFactory.GetInstance().SyncDataSet<DSYourSite>(GetSyncStamp(aSyncStamp));
        }

        /// <summary>
        /// Always syncs against the server's current stamp.
        /// </summary>
        public SyncResult<DSYourSite> SyncYourSite()
        {
            return SyncYourSite(Guid.Empty);
        }

        #endregion

        /// <summary>
        /// Required by ServiceProxyBase; reports the constant service type name.
        /// </summary>
        protected override string ServerType
        {
            get { return mServiceName; }
        }

        #region Protected Methods

        /// <summary>
        /// The base configuration runs first. For web service transport, the inner channel is then
        /// replaced by a configured web proxy, so later InnerChannel calls go through that proxy.
        /// </summary>
        protected override void ConfigureProxy()
        {            
            base.ConfigureProxy();

            if (this.Transport == ProxyTransport.Webservice)
            {
                EnterpriseConfigServiceWebProxy proxy = new EnterpriseConfigServiceWebProxy();
                ProxyHelper.ConfigureProxy(proxy);
                m_innerChannel = proxy;
            }
        }

        #endregion

        /// <summary>
        /// Subscribes OnEntityDataChanged to EntityDataChanged at most once per instance. Without
        /// remote message registration it does nothing and leaves the flag false, so a later call
        /// can still subscribe.
        /// </summary>
        private void registerLocalEntityDataChanged()
        {
            if (mIsRegisteredForLocalDataChanged)
                return;

            if (Authentication.Instance.IsRegisteredForRemoteMessages)
            {
                Logger.Log(Level.Debug, "Register for local EntityDataChanged events. Instance id:{0}", GetHashCode());
                EntityDataChanged += OnEntityDataChanged;
                mIsRegisteredForLocalDataChanged = true;
            }    
        }

        #region private and helper methods

        /// <summary>
        /// All instances share the one MemoryCacheProvider, so clearing it through any proxy clears
        /// it for all of them.
        /// </summary>
        private static MemoryCacheProvider Cache
        {
            get { return MemoryCacheProvider.Instance; }
        }

        #region caching and filtering

        /// <summary>
        /// Overload that always passes true for aCacheToDisk.
        /// </summary>
        private T GetResponseAndUpdateCache<T,C>(
            C aRequest,
            string aCachedDataSetName,
            CallServerHandler<T, C> aCallServer,
            bool aShouldFilterResults
            )
            where T : GetDataResponse, new()
            where C : GetDataRequest
        {
            return GetResponseAndUpdateCache(aRequest, aCachedDataSetName, aCallServer, aShouldFilterResults, true);
        }

        /// <summary>
        /// Cache-aware read. Inside the per-type lock it first tries the cached response. On a miss
        /// or a dirty flag it asks the server and, when the response says the client cache is in
        /// sync, fills the data from the local cache. A server failure becomes an error response
        /// whose data comes from the cache. Role filtering runs afterwards, outside the lock.
        /// </summary>
        private T GetResponseAndUpdateCache<T, C>(
            C aRequest,
            string aCachedDataSetName,
            CallServerHandler<T, C> aCallServer,
            bool aShouldFilterResults,
            bool aCacheToDisk
            ) where T : GetDataResponse, new()
            where C : GetDataRequest
        {
            if (aRequest == null)
            {
                throw new ArgumentNullException("aRequest");
            }

            using (DebugStopWatch stopWatch = new DebugStopWatch(aRequest.GetType().Name))
            {
                T result;
                // The whole check, fetch and store sequence runs under the type's lock. A second
                // caller for the same type waits and then normally finds the response the first
                // caller stored.
                lock (mLockObjects[typeof(C)]) 
                {
                    result = ConfigCacheManager.LoadDataResponseFromCache(aRequest) as T;
                    // A cache hit is used as it is, unless an earlier failure marked the cache
                    // dirty.
                    if (mIsCacheDirty || result == null)
                    {
                        // Cleared before the fetch; the catch below sets it again if this fetch
                        // fails.
                        mIsCacheDirty = false;
                        Logger.Log(Level.Debug, "{0} : Requested", aRequest.GetType().Name);

                        try
                        {
                            // Two modes. If the caller supplied a tag and DataSetCache already
                            // holds a data set under it, no server call is made, and the result
                            // only says the cache is in sync without any data. Without a caller
                            // tag, the locally cached data set's name is attached to the request
                            // before the server call.
                            bool useCachedDataTagName = !string.IsNullOrEmpty(aRequest.CachedDataTagName);
                            if (useCachedDataTagName)
                            {
                                bool cacheContainsTaggedDataSet = DataSetCache.GetInstance().CacheContainsDataSetByTagName(aRequest.CachedDataTagName);
                                if (cacheContainsTaggedDataSet)
                                {
                                    result = new T()
                                    {
                                        ClientCacheInSync = true
                                    };
                                }
                            }
                            else
                            {
                                aRequest.CachedDataTagName = ConfigCacheManager.GetCachedDataSetName(aCachedDataSetName);
                            }

                            if (result == null)
                            {
                                // Also reached in tag mode when DataSetCache lacks the tagged data
                                // set.
                                result = CallInnerChannelWithRetry(() => aCallServer(aRequest));
                            }
                            // Only in the untagged mode is the data filled in from the local
                            // cache. A caller that supplied its own tag gets the in-sync flag but
                            // no data from here.
                            if (result.ClientCacheInSync && !useCachedDataTagName)
                            {
                                ConfigCacheManager.LoadDataSetFromCache(aRequest, result);
                                result.ClientCacheInSync = true;

                                Logger.Log(Level.Info, "{0} : In sync. Loaded from disk.",
                                    aRequest.GetType().Name);
                            }
                        }
                        catch (Exception e)
                        {
                            // Marks the shared cache dirty so the next cached read of any type
                            // refetches. The exception becomes an error response instead of being
                            // rethrown.
                            mIsCacheDirty = true;
                            Logger.Log(Level.Warning, aRequest.GetType().Name + " Error loading data from service. Will attempt to load from cache. {0}", e);

                            result = new T()
                            {
                                HasErrors = true,
                                Error = ESException.FromException(e)
                            };
                        }
                        // nothing should throw an exception from here on in
                        finally
                        {
                            // On error, the cached data set is loaded into the error response so
                            // callers still get the last known data. A successful response that
                            // has data is stored, with aCacheToDisk passed through. A response
                            // without data is not stored.
                            if (result != null && result.HasErrors)
                            {
                                ConfigCacheManager.LoadDataSetFromCache(aRequest, result); // retrieve cached dataset in worst case
                            }
                            else if (!mIsCacheDirty && result != null && result.Data != null)
                            {
                                ConfigCacheManager.CacheDataResponse(aRequest, result, aCacheToDisk, false);
                            }
                        }
                    }
                }
                
                // Filtering applies only to data sets flagged for it, to user identities and to
                // requests with FilterSecurityRoles set. Strict filtering further needs
                // FilterRealTimeOnly and no bypass setting. For example, FilterRealTimeOnly true
                // with ByPassDSFilters true gives the lenient rules.
                if (aShouldFilterResults && Authentication.Instance.IsUserIdentity && aRequest.FilterSecurityRoles)
                {
                    bool strictFilter = aRequest.FilterRealTimeOnly && !Settings.Default.ByPassDSFilters;
                    // result.Data is modified in place.
                    FilterDataSetByRole(result.Data, strictFilter);
                }

                return result;
            }
        }

        /// <summary>
        /// Dispatches on the concrete data set type; any other type passes through unchanged.
        /// AcceptChanges first makes every row Unchanged, so a later Delete only marks a row
        /// Deleted and leaves it in Rows. That keeps the index loops in the filter methods valid
        /// until their own AcceptChanges removes the marked rows.
        /// </summary>
        private void FilterDataSetByRole(DataSet d, bool applyFilter)
        {
            if (d == null) return;
            delCount = 0;
            d.AcceptChanges();

            try
            {
                if (d is DSAgent)
                {
                    FilterAgentGroups(d as DSAgent, applyFilter);
                }
                else if (d is DSEmployee)
                {
                    FilterEmployeeGroups(d as DSEmployee, applyFilter);
                }
                else if (d is DSQueue)
                {
                    FilterQueueGroups(d as DSQueue, applyFilter);
                }
                else if (d is DSExtension)
                {
                    // Extension filtering takes no strict flag; its active and real-time checks
                    // always apply.
                    FilterExtensionGroups(d as DSExtension);
                }
            }
            catch (Exception e)
            {
                // Filtering errors are logged and swallowed, so the caller gets the data set as
                // far as filtering had got.
                Logger.Log(Level.Warning, "Error filtering dataset {0}", e);
            }
        }

        /// <summary>
        /// Groups are filtered first, and their deletions accepted, before employees are checked.
        /// Each employee then needs access and must be real-time; under strict filtering it must
        /// also be active. An accessible real-time employee with IsActive false is kept by the
        /// lenient filter and removed by the strict one.
        /// </summary>
        private void FilterEmployeeGroups(DSEmployee d, bool applyFiltering)
        {
            if (d == null)
            {
                return;
            }

            //filter Employees Groups
            for (int i = 0; i < d.tblConfig_EmployeeGroup.Rows.Count; i++)
            {
                DSEmployee.tblConfig_EmployeeGroupRow r = (DSEmployee.tblConfig_EmployeeGroupRow)d.tblConfig_EmployeeGroup.Rows[i];

                // Rows already deleted or detached are skipped, since reading their column values
                // throws.
                if (r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached)
                {
                    bool showRow = CheckDeviceRowAccess(r, (int)DeviceType.EmployeeGroup);
                    if (!showRow)
                    {
                        try
                        {
                            r.Delete();
                            delCount++;
                        }
                        catch (DeletedRowInaccessibleException rie)
                        {
                            // A row that turns out to be deleted already is logged and skipped
                            // instead of aborting the loop.
                            Logger.Log(Level.Notice, "Trying to delete an already deleted row + {0}", rie);
                            continue;
                        }
                    }
                }
            }

            // Accepting here removes the group rows marked above before the employee table is
            // walked.
            d.AcceptChanges();

            for (int i = 0; i < d.tblConfig_Employee.Rows.Count; i++)
            {
                DSEmployee.tblConfig_EmployeeRow r = (DSEmployee.tblConfig_EmployeeRow)d.tblConfig_Employee.Rows[i];
                // Rows that DataSetUtil.IsAccessible rejects are left untouched.
                if (!DataSetUtil.IsAccessible(r))
                {
                    continue;
                }

                bool showRow = CheckDeviceRowAccess(r, (int)DeviceType.Employee);
                if (showRow)
                {
                    //filter realtime
                    showRow = r.isRealTime; //realtime filter
                    if (showRow && applyFiltering) //business/realtime filter
                    {
                        showRow = r.IsActive;
                    }
                }

                //delete eventual deleted rows
                if (!showRow)
                {
                    try
                    {
                        r.Delete();
                        delCount++;
                    }
                    catch (DeletedRowInaccessibleException ex)
                    {
                        Logger.Log(Level.Notice, "Trying to delete an already deleted row + {0}", ex);
                        continue;
                    }
                }
            }

            d.AcceptChanges();
        }

        /// <summary>
        /// Extensions have no group table and no access check. When the licence covers only call
        /// accounting, an extension must be costed. Every remaining extension must then be both
        /// active and real-time to stay.
        /// </summary>
        private void FilterExtensionGroups(DSExtension d)
        {
            if (d == null)
            {
                return;
            }

            for (int i = 0; i < d.tblConfig_Extension.Rows.Count; i++)
            {
                DSExtension.tblConfig_ExtensionRow r = (DSExtension.tblConfig_ExtensionRow)d.tblConfig_Extension.Rows[i];

                if (r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached)
                {
                    //filter realtime
                    bool showRow = true;
                    if (Authentication.Instance.CurrentIdentity.LicenseInfo.IsOnlyCallAccountingEnterprise)
                    {
                        showRow = r.IsCosted; //realtime filter
                    }
                    if (showRow)
                    {
                        showRow = r.isActive && r.IsRealTime; //business/realtime filter
                    }

                    //delete eventual deleted rows
                    if (!showRow)
                    {
                        try
                        {
                            r.Delete();
                            delCount++;
                        }
                        catch (DeletedRowInaccessibleException ex)
                        {
                            Logger.Log(Level.Notice, "Trying to delete an already deleted row + {0}", ex);
                            continue;
                        }
                    }
                }
            }

            d.AcceptChanges();
        }

        /// <summary>
        /// Agents follow the same group-then-member order as employees. An agent with access takes
        /// its real-time flag from its linked employee row when there is one; with no linked
        /// employee, access alone decides before the strict check. Strict filtering then also needs
        /// the agent's own isActive and isRealTime.
        /// </summary>
        private void FilterAgentGroups(DSAgent d, bool applyFilters)
        {
            if (d == null)
            {
                return;
            }

            for (int i = 0; i < d.tblConfig_AgentGroup.Rows.Count; i++)
            {
                DSAgent.tblConfig_AgentGroupRow r = (DSAgent.tblConfig_AgentGroupRow)d.tblConfig_AgentGroup.Rows[i];

                if (r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached)
                {
                    bool showRow = CheckDeviceRowAccess(r, (int)DeviceType.AgentGroup);
                    if (!showRow)
                    {
                        try
                        {
                            r.Delete();
                            delCount++;
                        }
                        catch (DeletedRowInaccessibleException rie)
                        {
                            Logger.Log(Level.Notice, "Trying to delete an already deleted row + {0}", rie);
                            continue;
                        }
                    }
                }
            }

            d.AcceptChanges();

            for (int i = 0; i < d.tblConfig_Agent.Rows.Count; i++)
            {
                DSAgent.tblConfig_AgentRow r = (DSAgent.tblConfig_AgentRow)d.tblConfig_Agent.Rows[i];
                if (!DataSetUtil.IsAccessible(r))
                {
                    continue;
                }

                bool showRow = CheckDeviceRowAccess(r, (int)DeviceType.Agent);

                if (showRow)
                {
                    //filter realtime
                    if (!r.IsFKEmployeeNull())
                    {
                        // Guards against a foreign key whose employee row is not in the data set.
                        DSAgent.tblConfig_EmployeeRow e = r.tblConfig_EmployeeRow;
                        if (e != null)
                        {
                            showRow = e.isRealTime; //realtime filter
                        }
                    }
                    //every Agent should have employee, employee not found = agent was deleted
                    if (showRow && applyFilters) //business/realtime filter
                    {
                        showRow = r.isActive && r.isRealTime;
                    }
                }

                //delete eventual deleted rows
                if (!showRow)
                {
                    try
                    {
                        r.Delete();
                        delCount++;
                    }
                    catch (DeletedRowInaccessibleException rie)
                    {
                        Logger.Log(Level.Notice, "Trying to delete an already deleted row + {0}", rie);
                        continue;
                    }
                }
            }

            d.AcceptChanges();
        }

        /// <summary>
        /// Queues need access and, under strict filtering, must also be active and real-time. The
        /// lenient filter applies no real-time check to queues.
        /// </summary>
        private void FilterQueueGroups(DSQueue d, bool applyFilters)
        {
            if (d == null)
            {
                return;
            }

            for (int i = 0; i < d.tblConfig_QueueGroup.Rows.Count; i++)
            {
                DSQueue.tblConfig_QueueGroupRow r = (DSQueue.tblConfig_QueueGroupRow)d.tblConfig_QueueGroup.Rows[i];

                if (r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached)
                {
                    bool showRow = CheckDeviceRowAccess(r, (int)DeviceType.QueueGroup);
                    if (!showRow)
                    {
                        try
                        {
                            r.Delete();
                            delCount++;
                        }
                        catch (DeletedRowInaccessibleException rie)
                        {
                            Logger.Log(Level.Notice, "Trying to delete an already deleted row + {0}", rie);
                            continue;
                        }
                    }
                }
            }

            d.AcceptChanges();

            for (int i = 0; i < d.tblConfig_Queue.Rows.Count; i++)
            {
                DSQueue.tblConfig_QueueRow r = (DSQueue.tblConfig_QueueRow)d.tblConfig_Queue.Rows[i];

                if (r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached)
                {
                    bool showRow = CheckDeviceRowAccess(r, (int)DeviceType.Queue);
                    if (showRow)
                    {
                        if (applyFilters)
                        {
                            showRow = r.isActive && r.IsRealTime; //business/realtime filter
                        }
                    }

                    //delete eventual deleted rows
                    if (!showRow)
                    {
                        try
                        {
                            r.Delete();
                            
                            delCount++;
                        }
                        catch (DeletedRowInaccessibleException rie)
                        {
                            Logger.Log(Level.Notice, "Trying to delete an already deleted row + {0}", rie);
                            continue;
                        }
                    }
                }
            }

            d.AcceptChanges();
        }

        /// <summary>
        /// Returns false for null, deleted or detached rows. Otherwise the device type and the
        /// row's Pkey are combined into an operation identifier, which CheckAccess then evaluates.
        /// Pkey is cast to Guid, so the column must hold a Guid. The parameter is written onto the
        /// current principal and must be set before the check; it stays set afterwards.
        /// </summary>
        private static bool CheckDeviceRowAccess(DataRow r, int type)
        {
            if (r == null || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Detached)
            {
                return false;
            }

            //set current operation UUID
            string operation = "uuid://DEVICE/" + type + "/" + (Guid)r["Pkey"];
            Authentication.Instance.CurrentPrincipal.AuthorizationParameters["operation"] = operation;
            return Authentication.Instance.CurrentPrincipal.CheckAccess();
        }

        #endregion

        #region remote event listeners

        /// <summary>
        /// Each remote listener converts the raw args to its event's typed args and invokes the
        /// local chain; it does nothing when no handler is attached.
        /// </summary>
        private void BackupStartedEventReceived(object aSender, ReceivedEventArgs aArgs)
        {
            InvokeHandler(mBackupStartedEventHandler, aArgs);
        }

        private void BackupCompleteEventReceived(object aSender, ReceivedEventArgs aArgs)
        {
            InvokeHandler(mBackupCompleteEventHandler, aArgs);
        }

        private void RestoreStartedEventReceived(object aSender, ReceivedEventArgs aArgs)
        {
            InvokeHandler(mRestoreStartedEventHandler, aArgs);
        }

        private void RestoreCompleteEventReceived(object aSender, ReceivedEventArgs aArgs)
        {
            InvokeHandler(mRestoreCompleteEventHandler, aArgs);
        }

        private void ServerAddressChangedEventReceived(object aSender, ReceivedEventArgs aArgs)
        {
            InvokeHandler(mServerAddressChangedEventHandler, aArgs);
        }

        private void MitaiSyncAllDevicesEventReceived(object aSender, ReceivedEventArgs aArgs)
        {
            InvokeHandler(mMitaiSyncAllDevicesHandler, aArgs);
        }

        /// <summary>
        /// Also reaches this instance's own OnEntityDataChanged when registerLocalEntityDataChanged
        /// subscribed it.
        /// </summary>
        private void EntityDataChangedEventReceived(object aSender, ReceivedEventArgs aArgs)
        {
            InvokeHandler(mEntityDataChangedHandler, aArgs);
        }

        /// <summary>
        /// Reloads caches at most once per threshold window. With a 30-second threshold and a
        /// reload 10 seconds ago, the event is only passed on to handlers. At 30 seconds or more,
        /// the memory cache is cleared and each of the six listed data sets found in
        /// ConfigCacheManager's cache is fetched again.
        /// </summary>
        private void ConfigurationDataChangedEventReceived(object aSender, ReceivedEventArgs aArgs)
        {
            lock (mLockObject)
            {
                try
                {
                    TimeSpan span = DateTime.Now - mLastConfigChanged;
                    if (span.TotalSeconds >= Settings.Default.ConfigChangedEventMinThresholdSeconds)
                    {
                        Logger.Log(Level.Info, "Configuration changed received. RELOAD / UPDATING CACHES");

                        Cache.ClearCache();

                        // Only types that were cached before are fetched again. Each goes through
                        // its public getter, so the same caching and filtering rules apply as for
                        // any caller.
                        if (ConfigCacheManager.CacheContains<GetAgentDataRequest>())
                        {
                            GetAgentData(new GetAgentDataRequest());
                        }
                        if (ConfigCacheManager.CacheContains<GetExtensionDataRequest>())
                        {
                            GetExtensionData(new GetExtensionDataRequest());
                        }
                        if (ConfigCacheManager.CacheContains<GetEmployeeDataRequest>())
                        {
                            GetEmployeeData(new GetEmployeeDataRequest());
                        }
                        if (ConfigCacheManager.CacheContains<GetEnterpriseDataRequest>())
                        {
                            GetEnterpriseData(new GetEnterpriseDataRequest());
                        }
                        if (ConfigCacheManager.CacheContains<GetYourSiteDataRequest>())
                        {
                            GetYourSiteData(new GetYourSiteDataRequest());
                        }
                        if (ConfigCacheManager.CacheContains<GetQueueDataRequest>())
                        {
                            GetQueueData(new GetQueueDataRequest());
                        }

                        // Set only after every reload call has returned. A reload that throws
                        // leaves the window open, so the next event reloads again.
                        mLastConfigChanged = DateTime.Now;
                    }
                    else
                    {
                        Logger.Log(Level.Info, "Configuration changed received within threshold. Caches alredy in sync");
                    }
                }
                finally
                {
                    // Runs in finally, so handlers are notified whether the reload ran, was
                    // skipped or threw. A thrown exception still propagates after they run.
                    Logger.Log(Level.Info, "Configuration changed received. Notifying Handlers");
                    if (mConfigurationDataChangedEventHandler != null)
                    {
                        mConfigurationDataChangedEventHandler(this, aArgs);
                    }
                }
            }
        }

        #endregion

        #region remote events


        private void RemoveEvent<T>(EventHandler<T> aClientEventHandler, ref EventHandler<T> aLocalEventHandler, ref RemoteEvent aRemoteEvent, RemoteEventReceivedDelegate aRemoteEventHandler) where T : EventArgs
        {
            // GetProxyEvent must run directly under this helper, which must run directly under
            // the event accessor, so that frame 2 is the accessor. As in AddEvent<T>, a missing
            // proxy event falls back to the remote event path.
            EventInfo proxyEvent = GetProxyEvent();

            // Normal transport removes the handler directly from the inner channel's event; every
            // other transport goes through RemoteEventUtil.
            if (Transport == ProxyTransport.Normal && proxyEvent != null)
            {
                proxyEvent.RemoveEventHandler(InnerChannel, aClientEventHandler);
            }
            else
            {
                RemoteEventUtil.RemoveEvent(aClientEventHandler, ref aLocalEventHandler, ref aRemoteEvent, aRemoteEventHandler);
            }
        }

        /// <summary>
        /// Untyped variant used by ConfigurationDataChanged; under other transports only the local
        /// chain is changed.
        /// </summary>
        private void RemoveEvent(RemoteEventReceivedDelegate aClientEventHandler, ref RemoteEventReceivedDelegate aLocalEventHandler)
        {
            if (Transport == ProxyTransport.Normal)
            {
                GetProxyEvent().RemoveEventHandler(InnerChannel, aClientEventHandler);
            }
            else
            {
                aLocalEventHandler = DelegateHelper.RemoveHandler(aLocalEventHandler, aClientEventHandler);
            }
        }

        /// <summary>
        /// Mirrors RemoveEvent&lt;T&gt;. Under normal transport, the handler is attached to the
        /// inner channel's same-named event when that event exists. Otherwise RemoteEventUtil adds
        /// the handler to the local chain and sets up the aRemoteEventName subscription that calls
        /// aRemoteEventHandler.
        /// </summary>
        private void AddEvent<T>(EventHandler<T> aClientEventHandler, ref EventHandler<T> aLocalEventHandler, ref RemoteEvent aRemoteEvent, RemoteEventReceivedDelegate aRemoteEventHandler, string aRemoteEventName) where T : EventArgs
        {
            // Called directly from here so the stack depth GetProxyEvent relies on holds.
            EventInfo proxyEvent = GetProxyEvent();

            if (Transport == ProxyTransport.Normal && proxyEvent != null)
            {
                proxyEvent.AddEventHandler(InnerChannel, aClientEventHandler);
            }
            else
            {
                RemoteEventUtil.AddEvent(aClientEventHandler, ref aLocalEventHandler, ref aRemoteEvent, aRemoteEventHandler, aRemoteEventName);
            }
        }

        /// <summary>
        /// Untyped variant. Under other transports the handler is combined into the local chain
        /// first, and then CreateRemoteEvent sets up the subscription.
        /// </summary>
        private void AddEvent(RemoteEventReceivedDelegate aClientEventHandler, ref RemoteEventReceivedDelegate aLocalEventHandler, ref RemoteEvent aRemoteEvent, RemoteEventReceivedDelegate aRemoteEventHandler, string aRemoteEventName)
        {
            if (Transport == ProxyTransport.Normal)
            {
                GetProxyEvent().AddEventHandler(InnerChannel, aClientEventHandler);
            }
            else
            {
                aLocalEventHandler = DelegateHelper.AddHandler(aLocalEventHandler, aClientEventHandler);
                RemoteEventUtil.CreateRemoteEvent(ref aRemoteEvent, aRemoteEventName, aRemoteEventHandler);
            }
        }

        /// <summary>
        /// Frame 0 is this method, frame 1 the AddEvent or RemoveEvent helper, and frame 2 the
        /// event's add or remove accessor, named like add_BackupStarted. The text after the first
        /// underscore gives BackupStarted, whose EventInfo on the inner channel's runtime type is
        /// returned, or null if that type has no such event. A name without an underscore is used
        /// whole, since IndexOf returns -1.
        /// </summary>
        private EventInfo GetProxyEvent()
        {
            //remove _ to get actual name of callback method (first underscore only!)
            var m = new StackTrace().GetFrame(2).GetMethod().Name;
            string eventName = m.Substring(m.IndexOf('_') + 1);
            // get actual proxy event
            return InnerChannel.GetType().GetEvent(eventName);
        }

        private void InvokeHandler<T>(EventHandler<T> aEventHandler, ReceivedEventArgs aArgs) where T : EventArgs
        {
            // A null chain means no subscriber, so nothing is invoked.
            if (aEventHandler != null)
            {
                aEventHandler(this, RemoteEventUtil.GetEventArgs<T>(aArgs));
            }
        }

        #endregion

        /// <summary>
        /// Clears the shared memory cache after a successful write so later reads do not return
        /// stale data. If the call throws, the exception propagates and the cache is kept.
        /// </summary>
        private T UpdateData<T,C>(CallServerHandler<T, C> aCallServer, C aRequest)
            where T : Response
            where C : Request
        {
            T response = CallInnerChannelWithRetry(() => aCallServer(aRequest));
            Cache.ClearCache();

            return response;
        }

        /// <summary>
        /// Guid.Empty means no stamp was given, so the server's current stamp is fetched; any other
        /// value is used as it is.
        /// </summary>
        private Guid GetSyncStamp(Guid aSyncStamp)
        {
            return aSyncStamp != Guid.Empty ? aSyncStamp : GetSyncStamp(new GetSyncStampRequest()).SyncStamp;
        }

        /// <summary>
        /// Does local EntityDataChanged exception handling and serves as interception method for data retrieval
        /// stuff (syncing) i.e. whenever actual data retrieval or syncing has to take place, this method
        /// is used as forwarding stop and does all available workarounds until the action succeeds.
        /// Everything else(syncing strategy etc. ) is probably handled in base class(but can be overidden).
        /// This does not work for datamanager -> enterpriseservice
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aArgs"></param>
        private void OnEntityDataChanged(object aSender, ReceivedEventArgs aArgs)
        {
            Logger.Log(Level.Debug, "OnEntityDataChanged @ {0} Instance {1}", DateTime.Now, GetHashCode());

            // On a timer retry these are the fresh args built in OnRetryTimerElapsed, not the
            // original event's.
            var sArgs = RemoteEventUtil.GetEventArgs<EntityDataChangedEventArgs>(aArgs);
            Guid stamp = sArgs.SyncStamp;
            // must be nulled s.t. no old data gets passed by accident, because of try block
            SyncResult<DSYourSite> syncresult = null;
            // Any exception from the sync is swallowed and treated like an out-of-sync result, so
            // every failure takes the retry path.
            try
            {
                syncresult = SyncYourSite(stamp);
            }
            catch {}
            // Handlers get the data only when the sync reports being in sync with the server. They
            // receive the stamp from the event, not one fetched during the sync.
            bool syncComplete = syncresult != null && syncresult.InSyncWithServer;

            if (syncComplete)
            {
                DelegateHelper.Trigger(ResilientConfigDataChangedStorage, new ResilientConfigDataChangedArgs(syncresult.Data, stamp));
            }
            else
            {
                Logger.Log(Level.Info, "Failed to sync YourSite.  Trying again in {0}", mRetryInterval);
                // Under normal transport there is no timer, so a failed sync there is not retried.
                StartTimer();
            }
        }

        /// <summary>
        /// The timer is stopped first so its period does not fire again while this retry runs. If
        /// the retry fails too, OnEntityDataChanged starts the timer again.
        /// </summary>
        private void OnRetryTimerElapsed(object aState)
        {
            StopTimer();
            OnEntityDataChanged(null, new EntityDataChangedEventArgs());
        }

        private void StartTimer()
        {
            if (mRetryTimer != null)
            {
                // Due time and period both equal the retry interval. With a 30-second interval,
                // the first retry comes 30 seconds after the failure.
                mRetryTimer.Change(mRetryInterval, mRetryInterval);
            }
        }

        private void StopTimer()
        {
            if (mRetryTimer != null)
            {
                // This is Timeout.Infinite (-1 ms), which stops the timer from
                // firing again. It is not a zero delay.
                TimeSpan infiniteTimeSpan = TimeSpan.FromMilliseconds(Timeout.Infinite);
                mRetryTimer.Change(infiniteTimeSpan, infiniteTimeSpan);
            }
        }

        /// <summary>
        /// A request that arrives with CompareLocally already set is answered from the local
        /// compressed data set, stamped with the current UTC time, without a server call. Otherwise
        /// the flag is set on the request before it is forwarded, so the forwarded request carries
        /// it set.
        /// </summary>
        private RES SyncDataSet<REQ, RES, DS>(REQ aRequest, Func<REQ, RES> aForwardCall )
            where REQ : SyncRequest
            where RES : SyncResponse<DS>, new()
            where DS : DataSet, new()
        {
            if (aRequest.CompareLocally)
            {
                RES response = new RES();
                response.Data = DataSetSyncFactory.GetInstance().GetCompressedDataSet<DS>();
                response.TimeStamp = DateTime.UtcNow;
                return response;
            }
            aRequest.CompareLocally = true;
            return CallInnerChannelWithRetry(() => aForwardCall(aRequest));
        }

        #endregion

        #region IDisposable Support

        /// <summary>
        /// The timer is disposed first so no further retry is scheduled. Then the internal
        /// EntityDataChanged subscription is removed if registerLocalEntityDataChanged made one,
        /// before base.Dispose runs.
        /// </summary>
        public override void Dispose()
        {
            if (mRetryTimer != null)
            {
                mRetryTimer.Dispose();
            }

            if (mIsRegisteredForLocalDataChanged)
            {
                Logger.Log(Level.Debug, "UnRegister for local EntityDataChanged events. Instance id:{0}", GetHashCode());
                EntityDataChanged -= OnEntityDataChanged;
                mIsRegisteredForLocalDataChanged = false;
            }

            base.Dispose();
        }

        #endregion
    }
}
