using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reactive;
using System.Reflection;
using System.Threading;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Diagnostics;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Properties;
using jaltaRen.Configuration.EnterpriseServices.SyncServices;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Events;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.Common.Utils;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration
{
	/// <summary>
	/// Client side proxy for Enterprise Configuration Service.  Will support all forwarding to our webservice and our .NET Remoting service
	/// </summary>
	public class EnterpriseConfigService : ServiceProxyBase<jaltaRen.Configuration.EnterpriseServices.Configuration.IEnterpriseConfigService>, IEnterpriseConfigServiceClient, jaltaRen.Configuration.EnterpriseServices.Configuration.IEnterpriseConfigService
	{
		#region Fields

		/// <summary>
		/// Name of the web service.  Gets set in the constructor 
		/// </summary>
		private static readonly string mServiceName;

		/// <summary>
		/// Backup Started Event Handler
		/// </summary>
		private EventHandler<BackupStartedEventArgs> mBackupStartedEventHandler;

		private RemoteEvent mBackupStartedEvent;

		/// <summary>
		/// Backup Complete Event Handler
		/// </summary>
		private EventHandler<BackupCompleteEventArgs> mBackupCompleteEventHandler;

		private RemoteEvent mBackupCompleteEvent;

		/// <summary>
		/// Restore Started Event Handler
		/// </summary>
		private EventHandler<RestoreStartedEventArgs> mRestoreStartedEventHandler;

		private RemoteEvent mRestoreStartedEvent;

		/// <summary>
		/// Restore Complete Event Handler
		/// </summary>
		private EventHandler<RestoreCompleteEventArgs> mRestoreCompleteEventHandler;

		private RemoteEvent mRestoreCompleteEvent;

		/// <summary>
		/// Server Address Changed Event Handler
		/// </summary>
		private EventHandler<ServerAddressChangedEventArgs> mServerAddressChangedEventHandler;

		private RemoteEvent mServerAddressChangedEvent;

		/// <summary>
		/// Mitai Refresh All Event Handler
		/// </summary>
		private EventHandler<ReceivedEventArgs> mMitaiSyncAllDevicesHandler;

		private RemoteEvent mMitaiSyncAllDevicesEvent;

		/// <summary>
		/// Configuration Data Changed Event Handler
		/// </summary>
		private RemoteEventReceivedDelegate mConfigurationDataChangedEventHandler;
		
		private RemoteEvent mConfigurationDataChangedEvent;

        /// <summary>
        /// M is cache dirty.
        /// </summary>
        private static bool mIsCacheDirty;

        /// <summary>
        /// The m lock object list.
        /// </summary>
        private static readonly IDictionary<Type, object> mLockObjects;

		/// <summary>
		/// locking object
		/// </summary>
		private static readonly object mLockObject;

        /// <summary>
		/// Last time the config changed
		/// </summary>
		private static DateTime mLastConfigChanged;

        /// <summary>
        /// The retry timer.
        /// </summary>
        private readonly Timer mRetryTimer;

        /// <summary>
        /// The retry interval.
        /// </summary>
        private static readonly TimeSpan mRetryInterval;
		
		private EventHandler<EntityDataChangedEventArgs> mRemoteEntityDataChangedHandler;

		private RemoteEvent mRemoteEntityDataChangedEvent;

		private bool mIsRegisteredForLocalDataChanged;

		private EventHandler<EntityDataChangedEventArgs> mEntityDataChangedEvent;

        /// <summary>
        /// The m empty config change handler.
        /// </summary>
        static readonly ResilientConfigDataChangedHandler mEmptyConfigChangeHandler = args => { };

		/// <summary>
		/// Device type identifiers used when checking access to a row.
		/// </summary>
		private const int AgentDeviceType = 2;
		private const int AgentGroupDeviceType = 3;
		private const int EmployeeDeviceType = 7;
		private const int EmployeeGroupDeviceType = 8;
		private const int QueueDeviceType = 11;
		private const int QueueGroupDeviceType = 12;

		#endregion

        #region constructors

		static EnterpriseConfigService()
		{
			// The server class, named by its contract's namespace and assembly so that the proxy does
			// not need the server code built beside it.
			mServiceName = typeof(jaltaRen.Configuration.EnterpriseServices.Configuration.IEnterpriseConfigService).Namespace + ".EnterpriseConfigService, " + typeof(jaltaRen.Configuration.EnterpriseServices.Configuration.IEnterpriseConfigService).Assembly.GetName().Name;
            mLockObject = new object();
            mLastConfigChanged = DateTime.MinValue;
            mRetryInterval = Properties.Settings.Default.SyncFailureRetryInterval;
            
			// Every request type passed to GetResponseAndUpdateCache needs an entry here,
			// otherwise its lookup fails.
			mLockObjects = new Dictionary<Type, object>
				{
					{typeof (GetAgentDataRequest), new object()},
					{typeof (GetCallAccountingDataRequest), new object()},
					{typeof (GetEmailContactsDataRequest), new object()},
					{typeof (GetEmployeeDataRequest), new object()},
					{typeof (GetEnterpriseDataRequest), new object()},
					{typeof (GetExtensionDataRequest), new object()},
					{typeof (GetIQDataRequest), new object()},
					{typeof (GetQueueDataRequest), new object()},
					{typeof (GetWallboardDataRequest), new object()},
					{typeof (GetYourSiteDataRequest), new object()},
				};
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EnterpriseConfigService"/> class.
		/// </summary>
		public EnterpriseConfigService() : this(ProxyHelper.GetCurrentTransport())
		{
		}

        private readonly object mProcessYourSiteChangeLock = new object();  // IIST can cause concurrency

	    /// <summary>
	    /// Initializes a new instance of the <see cref="EnterpriseConfigService"/> class.
	    /// </summary>
	    /// <param name="transport">
	    /// The transport.
	    /// </param>
	    public EnterpriseConfigService(ProxyTransport transport) : base(transport)
        {
            // remote communication by default
            if (transport != ProxyTransport.None)
            {
                // The retry timer exists only for remote transports. It starts disabled and is
                // armed by StartTimer.
                mRetryTimer = new Timer(OnRetryTimerElapsed);
            }
        
			// Buffered entity events go to EntityDataChanged subscribers when released. Handler
			// exceptions are logged.
			EntityChangedEventBuffer = new EventBuffer<EntityDataChangedEventArgs>(
				Observer.Create<EntityDataChangedEventArgs>(
				args => DelegateHelper.Trigger(mEntityDataChangedEvent, this, args), Logger.Log));
		}

        #endregion

		#region Events

		/// <summary>
		/// Event triggered when the configuration database has been backed up
		/// </summary>
		public event EventHandler<BackupStartedEventArgs> BackupStarted
		{
			add
			{
				AddEvent(value, ref mBackupStartedEventHandler, ref mBackupStartedEvent, BackupStartedEventReceived, "http://www.jaltaren.com/events/backupstarted.evt");
			}
			remove
			{
				RemoveEvent(value, ref mBackupStartedEventHandler, ref mBackupStartedEvent, BackupStartedEventReceived);
			}
		}

		/// <summary>
		/// Event triggered when the configuration database has been finished backing up
		/// </summary>
		public event EventHandler<BackupCompleteEventArgs> BackupComplete
		{
			add
			{
				AddEvent(value, ref mBackupCompleteEventHandler, ref mBackupCompleteEvent, BackupCompleteEventReceived, "http://www.jaltaren.com/events/backupcomplete.evt");
			}
			remove
			{
				RemoveEvent(value, ref mBackupCompleteEventHandler, ref mBackupCompleteEvent, BackupCompleteEventReceived);
			}
		}

		/// <summary>
		/// Event trigged when the restore has begun ok
		/// </summary>
		/// <remarks>
		/// If the restore operation does not begin ok, we will revert to the previous configuration database and raise the restore complete event.
		/// </remarks>
		public event EventHandler<RestoreStartedEventArgs> RestoreStarted
		{
			add
			{
				AddEvent(value, ref mRestoreStartedEventHandler, ref mRestoreStartedEvent, RestoreStartedEventReceived, "http://www.jaltaren.com/events/restorestarted.evt");
			}
			remove
			{
				RemoveEvent(value, ref mRestoreStartedEventHandler, ref mRestoreStartedEvent, RestoreStartedEventReceived);
			}
		}
		
		/// <summary>
		/// Event raised when the restore has been completed
		/// </summary>
		/// <remarks>
		/// In the event that the restore did not complete properly, we will revert to the previous conection database.
		/// </remarks>
		public event EventHandler<RestoreCompleteEventArgs> RestoreComplete
		{
			add
			{
				AddEvent(value, ref mRestoreCompleteEventHandler, ref mRestoreCompleteEvent, RestoreCompleteEventReceived, "http://www.jaltaren.com/events/restorecomplete.evt");
			}
			remove
			{
				RemoveEvent(value, ref mRestoreCompleteEventHandler, ref mRestoreCompleteEvent, RestoreCompleteEventReceived);
			}
		}

		/// <summary>
		/// Event raised when the server address changed
		/// </summary>
		public event EventHandler<ServerAddressChangedEventArgs> ServerAddressChanged
		{
			add
			{
				AddEvent(value, ref mServerAddressChangedEventHandler, ref mServerAddressChangedEvent, ServerAddressChangedEventReceived, "http://www.jaltaren.com/events/serveraddresschanged.evt");
			}
			remove
			{
				RemoveEvent(value, ref mServerAddressChangedEventHandler, ref mServerAddressChangedEvent, ServerAddressChangedEventReceived);
			}
		}
		
		/// <summary>
		/// Event raised when we Mitai Refresh All.
		/// </summary>
		public event EventHandler<ReceivedEventArgs> MitaiSyncAllDevices
		{
			add
			{
				AddEvent(value, ref mMitaiSyncAllDevicesHandler, ref mMitaiSyncAllDevicesEvent, MitaiSyncAllDevicesEventReceived, "http://www.jaltaren.com/events/mitaisyncalldevices.evt");
			}
			remove
			{
				RemoveEvent(value, ref mMitaiSyncAllDevicesHandler, ref mMitaiSyncAllDevicesEvent, MitaiSyncAllDevicesEventReceived);
			}
		}

	    /// <summary>
        /// Event raised when the configuration data has changed
        /// </summary>
        [Obsolete("Use EntityDataChanged or ResilientConfigurationChanged events")]
		public event RemoteEventReceivedDelegate ConfigurationDataChanged
		{
			add
			{
				AddEvent(value, ref mConfigurationDataChangedEventHandler, ref mConfigurationDataChangedEvent, ConfigurationDataChangedEventReceived, "http://www.jaltaren.com/events/configurationdatachanged.evt");
			}
			remove
			{
				// Removal only detaches the local handler. The remote event subscription created
				// by AddEvent stays in place.
				RemoveEvent(value, ref mConfigurationDataChangedEventHandler);
			}
		}

		/// <summary>
		/// An event that notifies subscribers that configuration data has changed.
		/// </summary>
		public event EventHandler<EntityDataChangedEventArgs> EntityDataChanged
		{
			add
			{
				// The first subscriber attaches a no-op resilient handler, which registers for
				// remote entity changes. Without it, nothing would feed EntityChangedEventBuffer
				// and this event would never fire.
				if(mEntityDataChangedEvent == null)	
				{
					ResilientConfigDataChanged += mEmptyConfigChangeHandler;
				}

				mEntityDataChangedEvent = (EventHandler<EntityDataChangedEventArgs>)DelegateHelper.AddHandler(mEntityDataChangedEvent, value);
			}
			remove
			{
				mEntityDataChangedEvent = (EventHandler<EntityDataChangedEventArgs>)DelegateHelper.RemoveHandler(mEntityDataChangedEvent, value);
				
				// After the last subscriber leaves, the no-op handler is detached. The remote
				// registration itself stays until Dispose.
				if(mEntityDataChangedEvent == null)
				{
					ResilientConfigDataChanged -= mEmptyConfigChangeHandler;
				}
			}
		}

		/// <summary>
		/// An event that notifies subscribers that configuration data has changed and provides the DataSet containing the fresh data.
		/// </summary>
		public event ResilientConfigDataChangedHandler ResilientConfigDataChanged
		{
			add
			{
				// Registration happens once per instance and only when the identity receives
				// remote messages. Otherwise handlers are stored but no entity change ever reaches
				// them.
				RegisterLocalEntityDataChanged();

				ResilientConfigDataChangedStorage += value;
			}
			remove
			{
				ResilientConfigDataChangedStorage -= value;
			}
		}

		private event ResilientConfigDataChangedHandler ResilientConfigDataChangedStorage;

		public EventBuffer<EntityDataChangedEventArgs> EntityChangedEventBuffer { get; private set; }

		private event EventHandler<EntityDataChangedEventArgs> RemoteEntityDataChanged
		{
			add
			{
				AddEvent(value, ref mRemoteEntityDataChangedHandler, ref mRemoteEntityDataChangedEvent, OnRemoteEntityDataChanged, "http://www.jaltaren.com/events/entitydatachanged.evt");
			}
			remove
			{
				RemoveEvent(value, ref mRemoteEntityDataChangedHandler, ref mRemoteEntityDataChangedEvent, OnRemoteEntityDataChanged);
			}
		}

		#endregion

		#region IEnterpriseConfigService Members

		#region Backup

		/// <summary>
		/// Backup up the current configuration database
		/// </summary>
		public BackupResponse Backup(BackupRequest request)
		{
			var response = CallInnerChannelWithRetry(() => InnerChannel.Backup(request));
			// The backup path is rewritten so the client can reach the file via the enterprise
			// address.
			response.BackedupFilePath = SwitchReceivedServerAddress(response.BackedupFilePath);

			return response;
		}
		
		public void BeginBackup(BackupRequest request)
		{
			CallInnerChannelWithRetry(() => InnerChannel.BeginBackup(request));
		}

		/// <summary>
		/// Backup up the current MCC customer account information database, which
		/// is not part of the normal backup.
		/// </summary>
		public BackupResponse MccBackup(MccBackupRequest request)
		{
			var response = CallInnerChannelWithRetry(() => InnerChannel.MccBackup(request));
			response.BackedupFilePath = SwitchReceivedServerAddress(response.BackedupFilePath);

			return response;
		}

		/// <summary>
		/// Clears the cache
		/// </summary>
		public void ClearCache(ClearCacheRequest request)
		{
			CallInnerChannelWithRetry(() => InnerChannel.ClearCache(request));

			// The server cache is cleared first. If that call throws, the local cache is kept.
			Cache.ClearCache();
		}

		#endregion

		#region Configuration

		/// <summary>
		/// Gets the agent data based on the passed in request
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetAgentDataResponse GetAgentData(GetAgentDataRequest request)
		{
			return GetResponseAndUpdateCache<GetAgentDataResponse, GetAgentDataRequest>(request, "DSAgent", InnerChannel.GetAgentData, true);
		}

		/// <summary>
		/// Gets the backup file list.
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetBackupFileListResponse GetBackupFileList(GetBackupFileListRequest request)
		{
			return CallInnerChannelWithRetry(() => InnerChannel.GetBackupFileList(request));
		}

		/// <summary>
		/// Gets the employee data based on the passed in request
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetEmployeeDataResponse GetEmployeeData(GetEmployeeDataRequest request)
		{
			/*
			 * To address an issue with CSM identifying missing group items in Config Tool (CSM-134),
			 * we decided to filter the employee groups based on security role
			 */
			return GetResponseAndUpdateCache<GetEmployeeDataResponse, GetEmployeeDataRequest>(request, "DSEmployee", InnerChannel.GetEmployeeData, true);
		}

		/// <summary>
		/// Gets the configuration data
		/// </summary>
		/// <returns></returns>
		public GetEnterpriseDataResponse GetEnterpriseData(GetEnterpriseDataRequest request)
		{
			return GetResponseAndUpdateCache<GetEnterpriseDataResponse, GetEnterpriseDataRequest>(request, "DSEnterprise", InnerChannel.GetEnterpriseData, false);
		}

		/// <summary>
		/// Gets the email contacts.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		public GetEmailContactsDataResponse GetEmailContactsData(GetEmailContactsDataRequest request)
		{
			return GetResponseAndUpdateCache<GetEmailContactsDataResponse, GetEmailContactsDataRequest>(request, "DSContacts", InnerChannel.GetEmailContactsData, false);
		}

		/// <summary>
		/// Gets the extension data based on the passed in request
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetExtensionDataResponse GetExtensionData(GetExtensionDataRequest request)
		{
			return GetResponseAndUpdateCache<GetExtensionDataResponse, GetExtensionDataRequest>(request, "DSExtension", InnerChannel.GetExtensionData, true);
		}

		/// <summary>
		/// Gets the IQ data based on the passed in request
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetIQDataResponse GetIQData(GetIQDataRequest request)
		{
			return GetResponseAndUpdateCache<GetIQDataResponse, GetIQDataRequest>(request, "DSIQ", InnerChannel.GetIQData,false);
		}

		/// <summary>
		/// Gets the schedule data based on the passed in request
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetScheduleDataResponse GetScheduleData(GetScheduleDataRequest request)
		{
			return CallInnerChannelWithRetry(() => InnerChannel.GetScheduleData(request));
		}

		/// <summary>
		/// Gets the queue data based on the passed in request. 
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetQueueDataResponse GetQueueData(GetQueueDataRequest request)
		{
			/*
			 * To address an issue with CSM identifying missing group items in Config Tool (CSM-134),
			 * we decided to filter the queue groups based on security role
			 */
			return GetResponseAndUpdateCache<GetQueueDataResponse, GetQueueDataRequest>(request, "DSQueue", InnerChannel.GetQueueData, true);
		}

		/// <summary>
		/// Gets the wallboard data based on the passed in request
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetWallboardDataResponse GetWallboardData(GetWallboardDataRequest request)
		{
			return CallInnerChannelWithRetry(() => InnerChannel.GetWallboardData(request));
		}

		/// <summary>
		/// Gets the your site data based on the passed in request
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetYourSiteDataResponse GetYourSiteData(GetYourSiteDataRequest request)
		{
			// YourSite data is cached in memory only, never written to disk.
			return GetResponseAndUpdateCache<GetYourSiteDataResponse, GetYourSiteDataRequest>(request, "DSYourSite", InnerChannel.GetYourSiteData, false, false);
		}

		/// <summary>
		/// Processes the quick configuration request.
		/// </summary>
		/// <param name="request">The quick configuration request.</param>
		public PreprocessQuickConfigurationResponse PreProcessQuickConfiguration(PreprocessQuickConfigurationRequest request)
		{
			return CallInnerChannelWithRetry(() => InnerChannel.PreProcessQuickConfiguration(request));
		}

		public ProcessQuickConfigurationResponse ProcessQuickConfiguration(ProcessQuickConfigurationRequest request)
		{
			return CallInnerChannelWithRetry(() => InnerChannel.ProcessQuickConfiguration(request));
		}

		/// <summary>
		/// Restores the current configuration database
		/// </summary>
		public RestoreResponse Restore(RestoreRequest request)
		{
			SetRestoreIdentityProperties(request);

			// Restores can run long, so the timeout is raised to 20 minutes for this call only.
			// The finally block restores the original even when the call throws.
			var originalOperationTimeout = GetOperationTimeout();
			RestoreResponse response;

			try
			{
				SetOperationTimeout(TimeSpan.FromMinutes(20));

				response = CallInnerChannelWithRetry(() => InnerChannel.Restore(request));
			}
			finally
			{
				SetOperationTimeout(originalOperationTimeout);
			}

			// The restored database invalidates every cached data set. The cache is not cleared if
			// the restore throws.
			Cache.ClearCache();

			return response;
		}

		public void BeginRestore(RestoreRequest request)
		{
			SetRestoreIdentityProperties(request);

			CallInnerChannelWithRetry(() => InnerChannel.BeginRestore(request));
		}

		/// <summary>
		/// Updates the agent data based on the passed in request
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public UpdateAgentDataResponse UpdateAgentData(UpdateAgentDataRequest request)
		{
			return UpdateData(InnerChannel.UpdateAgentData, request);
		}

		/// <summary>
		/// Updates the employee data based on the passed in request
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public UpdateEmployeeDataResponse UpdateEmployeeData(UpdateEmployeeDataRequest request)
		{
			return UpdateData(InnerChannel.UpdateEmployeeData, request);
		}

		/// <summary>
		/// Updates the configuration data
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public UpdateEnterpriseDataResponse UpdateEnterpriseData(UpdateEnterpriseDataRequest request)
		{
			return UpdateData(InnerChannel.UpdateEnterpriseData, request);
		}

		/// <summary>
		/// Updates the extension data based on the passed in request
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public UpdateExtensionDataResponse UpdateExtensionData(UpdateExtensionDataRequest request)
		{
			return UpdateData(InnerChannel.UpdateExtensionData, request);
		}

		/// <summary>
		/// Updates the IQ data based on the passed in request
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public UpdateIQDataResponse UpdateIQData(UpdateIQDataRequest request)
		{
			return UpdateData(InnerChannel.UpdateIQData, request);
		}
		
		/// <summary>
		/// Updates the queue data based on the passed in request
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public UpdateQueueDataResponse UpdateQueueData(UpdateQueueDataRequest request)
		{
			return UpdateData(InnerChannel.UpdateQueueData, request);
		}

		/// <summary>
		/// Updates the external server address
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public UpdateServerAddressResponse UpdateServerAddress(UpdateServerAddressRequest request)
		{
			return UpdateData(InnerChannel.UpdateServerAddress, request);
		}

		/// <summary>
		/// Updates the wallboard data based on the passed in request
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public UpdateWallboardDataResponse UpdateWallboardData(UpdateWallboardDataRequest request)
		{
			return UpdateData(InnerChannel.UpdateWallboardData, request);
		}

		/// <summary>
		/// Updates the your site data based on the passed in request
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public UpdateYourSiteDataResponse UpdateYourSiteData(UpdateYourSiteDataRequest request)
		{
			return UpdateData(InnerChannel.UpdateYourSiteData, request);
		}

		/// <summary>
		/// Upgrade the specified request.
		/// </summary>
		public UpgradeResponse Upgrade(UpgradeRequest request)
		{
			return CallInnerChannelWithRetry(() => InnerChannel.Upgrade(request));
		}

		#endregion

		#region SyncServices

		/// <summary>
		/// Gets the current SyncStamp from the server
		/// </summary>
		/// <returns></returns>
		public Guid GetSyncStamp()
		{
			return GetSyncStamp(new GetSyncStampRequest()).SyncStamp;
		}

		/// <summary>
		/// Syncs the your site dataset with the server for the supplied sync stamp
		/// </summary>
		/// <param name="syncStamp"></param>
		/// <returns></returns>
		public SyncResult<DSYourSite> SyncYourSite(Guid syncStamp)
		{
			var counters = EnterpriseConfigServicePerformanceCounters.Instance;

			if (counters.CreatedSuccessfully)
			{
				counters.TotalClientSyncYourSiteNonCompressedOps.Increment();
				counters.TotalClientSyncYourSiteNonCompressedOpsSinceLastEntityDataChanged.Increment();
			}

			var result = DataSetSyncFactory.GetInstance().SyncDataSet<DSYourSite>(GetSyncStamp(syncStamp));

			// Global application settings are saved only from a data set confirmed in sync. A null
			// or out-of-sync result saves nothing.
			if (result != null && result.InSyncWithServer)
			{
				result.Data.SaveGlobalApplicationSettings();
			}

			return result;
		}

		/// <summary>
		/// Syncs the your site dataset with the server using the current sync stamp
		/// </summary>
		/// <returns></returns>
		public SyncResult<DSYourSite> SyncYourSite()
		{
			return SyncYourSite(Guid.Empty);
		}

		/// <summary>
		/// Gets the SyncStamp from the server
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public GetSyncStampResponse GetSyncStamp(GetSyncStampRequest request)
		{
			return CallInnerChannelWithRetry(() => InnerChannel.GetSyncStamp(request));
		}

		/// <summary>
		/// Sets the SyncStamp on the server
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public SetSyncStampResponse SetSyncStamp(SetSyncStampRequest request)
		{
			return CallInnerChannelWithRetry(() => InnerChannel.SetSyncStamp(request));
		}

		/// <summary>
		/// Syncs the your site dataset
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public SyncYourSiteResponse SyncYourSite(SyncYourSiteRequest request)
		{
			var counters = EnterpriseConfigServicePerformanceCounters.Instance;

			if (counters.CreatedSuccessfully)
			{
				counters.TotalClientSyncYourSiteCompressedOps.Increment();
				counters.TotalClientSyncYourSiteCompressedOpsSinceLastEntityDataChanged.Increment();
			}

			return SyncDataSet<SyncYourSiteRequest, SyncYourSiteResponse, DSYourSite>(request, InnerChannel.SyncYourSite);
		}

		#endregion

		#region forwarding for contact center messages
		/// <summary>
		/// Delete Tracking Entries after a certain date
		/// </summary>
		/// <param name="request">DeleteTrackingCleanupRequest</param>
		/// <returns>DeleteTrackingCleanupResponse</returns>
		public DeleteTrackingCleanupResponse DeleteTrackingCleanup(DeleteTrackingCleanupRequest request)
		{
			return CallInnerChannelWithRetry(() => InnerChannel.DeleteTrackingCleanup(request));
		}
		#endregion

		#endregion

        /// <summary>
        /// Releases resources before the object is reclaimed by garbage collection.
        /// </summary>
        public override void Dispose()
        {
            if (mRetryTimer != null)
            {
                mRetryTimer.Dispose();
            }

			if (mIsRegisteredForLocalDataChanged)
			{
				Logger.Log(this, Level.Info, "Unregister for local EntityDataChanged events. Instance id:{0}", GetHashCode());

				// This unhooks the remote entity-change subscription made in
				// RegisterLocalEntityDataChanged before the base proxy is disposed.
				RemoteEntityDataChanged -= OnRemoteEntityDataChanged;

				mIsRegisteredForLocalDataChanged = false;
			}

			base.Dispose();
        }

		protected override string ServerType
		{
			get { return mServiceName; }
		}

		#region ConfigureProxy Methods

		/// <summary>
		/// Called to configure the inner channel created by <see cref="ServiceProxyBase{T}.CreateInnerChannel"/>, usefull for setting service URL and bindings
		/// </summary>
		protected override void ConfigureProxy()
		{
			base.ConfigureProxy();

			// Note: if you move this somewhere else be sure to move the Sync My Data client side code somewhere else.
			if (Transport == ProxyTransport.Webservice)
			{
				var webProxy = new EnterpriseConfigServiceWebProxy();
				ProxyHelper.ConfigureProxy(webProxy);

				// For the web service transport, the inner channel set by the base is replaced
				// with the configured web proxy.
				m_innerChannel = webProxy;
			}
		}

		#endregion

        #region Static methods

		private static MemoryCacheProvider Cache
		{
			get { return MemoryCacheProvider.Instance; }
		}

		/// <summary>
		/// Updates the restore identity properties.
		/// </summary>
		static void SetRestoreIdentityProperties(RestoreRequest request)
		{
			var identity = Authentication.Instance.CurrentIdentity;

			if (identity == null)
			{
				return;
			}

			// If IdentityName in the request is not null, set it if it is.  Only the ServiceRoster page sets this 
			request.IdentityName = request.IdentityName ?? identity.Name;

			if ((identity.EndPoint != null) && (identity.EndPoint.Identifier != null))
			{
				// If IdentityName in the request is not null, set it if it is.  Only the ServiceRoster page sets this
				request.EndPointIdentifier = request.EndPointIdentifier ?? identity.EndPoint.Identifier.ToString();
			}
		}

		#endregion

		void RegisterLocalEntityDataChanged()
		{
			if (mIsRegisteredForLocalDataChanged || !Authentication.Instance.IsRegisteredForRemoteMessages)
			{
				return;
			}

			Logger.Log(this, Level.Info, "Register for local EntityDataChanged events. Instance id:{0}", GetHashCode());
			
			RemoteEntityDataChanged += OnRemoteEntityDataChanged;

			mIsRegisteredForLocalDataChanged = true;
		}

		#region Data Getting

		/// <summary>
		/// Gets the response from the server, loads cached data if there's a problem with the response, 
		/// and updates the cache if the response was successful and not forwarded.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="C"></typeparam>
		/// <param name="request">The request.</param>
		/// <param name="cachedDataSetName">Name of the cached data set.</param>
		/// <param name="callServer">The call server.</param>
		/// <param name="shouldFilterResults"></param>
		/// <returns></returns>
		T GetResponseAndUpdateCache<T, C>(C request, string cachedDataSetName, CallServerHandler<T, C> callServer, bool shouldFilterResults, bool cacheToDisk= true)
			where T : GetDataResponse, new()
			where C : GetDataRequest
		{
			if (request == null) throw new ArgumentNullException("request");

			T response;

			using(new DebugStopWatch(request.GetType().Name))
			{
				// Each request type has its own lock, so different data types load in parallel
				// while duplicate requests of one type wait and then find the fresh cache. A
				// request type missing from mLockObjects throws KeyNotFoundException here.
				lock (mLockObjects[typeof(C)])
				{
					response = ConfigCacheManager.LoadDataResponseFromCache(request) as T;

					// The cache is bypassed when another call failed earlier (dirty flag) or
					// nothing is cached. The flag is static, so one failure forces a refresh for
					// the next data request of any type, not only this one.
					if (mIsCacheDirty || response == null)
					{
						// The flag is cleared before the call so a success leaves it clear. The
						// catch block sets it again on failure, which also stops the
						// successful-path caching in the finally block.
						mIsCacheDirty = false;
						Logger.Log(this, Level.Info, "{0} : Requested", request.GetType().Name);
						
						try
						{
							// A caller-supplied tag means the caller already holds the data. If
							// the local DataSetCache has that tag, an empty in-sync response is
							// returned without asking the server.
							var getCacheTag = !string.IsNullOrEmpty(request.CachedDataTagName);

							if (getCacheTag)
							{
								if (DataSetCache.GetInstance().CacheContainsDataSetByTagName(request.CachedDataTagName))
								{
									response = new T
										{
											ClientCacheInSync = true
										};
								}
							}
							else
							{
								// With no caller tag, the cached set's tag is sent so the server
								// can answer "in sync" instead of resending the data.
								request.CachedDataTagName = ConfigCacheManager.GetCachedDataSetName(cachedDataSetName);
							}

							if (response == null)
							{
								response = CallInnerChannelWithRetry(() => callServer(request));
							}

							// Only when this proxy supplied the tag does an in-sync reply mean
							// "use the cache". With a caller tag, the caller is expected to
							// already have the data, so nothing is loaded.
							if (response.ClientCacheInSync && !getCacheTag) // Data is in cache that we sent the datatag to the server and the datatag has not changed
							{
								ConfigCacheManager.LoadDataSetFromCache(request, response); // Load it from the caching layer

								response.ClientCacheInSync = true;

								Logger.Log(this, Level.Debug, "{0} : In sync. Loaded from disk.", request.GetType().Name);
							}
						}
						catch (Exception exception)
						{
							mIsCacheDirty = true;
							Logger.Log(this, Level.Error, "{0} Error loading data from service. Will attempt to load from cache. {1}", request.GetType().Name, exception);

							response = new T
							                 {
							                 	HasErrors =  true,
							                 	Error = ESException.FromException(exception)
							                 };
						}
						finally
						{
							// Errors from the server or from the catch block fall back to cached
							// data. The response keeps HasErrors, so callers can tell it is stale.
							if ((response != null) && response.HasErrors)
							{
								ConfigCacheManager.LoadDataSetFromCache(request, response);
							}
							else if (!mIsCacheDirty && response != null && response.Data != null)
							{
								/*
								 * Cache the data if we didn't have an error so we can do less trafficing of data and just return the cache.
								 * We don't cache if the dirty flag is set. An example of if this would happen:
								 *
								 *  -- Config change event received
								 *  -- Cache empty, sent request to server. 
								 *  -- Before the response is back, CSM does another config request. 
								 *  -- This request doesn't send a datatag request to the server because the server didn't have time to
								 *  -- build the cache
								 *  -- This causes all clients to now have empty DAC cache, because the sync stamp is already updated.
								 */
								ConfigCacheManager.CacheDataResponse(request, response, cacheToDisk, false); 
							}
						}
					}
				}

				/*
				 * Filter datasets after we have loaded it to ensure that all information has been loaded regardless of forwarding
				 */
				if (shouldFilterResults && Authentication.Instance.IsUserIdentity && request.FilterSecurityRoles)
				{
					// Inactive and non-real-time items are removed only when the request asks for
					// real-time-only data and the ByPassDSFilters setting is off. Access-check
					// filtering happens regardless.
					FilterDataSetByRole(response.Data, request.FilterRealTimeOnly && !Properties.Settings.Default.ByPassDSFilters);
				}
			}

			return response;
		}

		/// <summary>
		/// Filters the data set.
		/// </summary>
		/// <param name="dataSet">The data set.</param>
		/// <param name="applyFilter">If set to <c>true</c> [apply filter].</param>
		void FilterDataSetByRole(DataSet dataSet, bool applyFilter)
		{
			if (dataSet == null)
			{
				return;
			}

			// Accepting pending changes first means FilterRows' own AcceptChanges commits only the
			// filter deletions. Without it, rows marked Added would simply disappear when deleted.
			dataSet.AcceptChanges();

			try
			{
				if (dataSet is DSAgent)
				{
					FilterAgentGroups(dataSet as DSAgent, applyFilter);
				}
				else if (dataSet is DSEmployee)
				{
					FilterEmployeeGroups(dataSet as DSEmployee, applyFilter);
				}
				else if (dataSet is DSQueue)
				{
					FilterQueueGroups(dataSet as DSQueue, applyFilter);
				}
				else if (dataSet is DSExtension)
				{
                    FilterExtensionGroups(dataSet as DSExtension);
				}
			}
			catch (Exception exception)
			{
				Logger.Log(this, Level.Error, "Error filtering dataset {0}", exception);
			}
		}

		/// <summary>
		/// Filters the employee groups.
		/// </summary>
		/// <param name="dataset">The dataset.</param>
		/// <param name="applyFiltering"></param>
		void FilterEmployeeGroups(DSEmployee dataset, bool applyFiltering)
		{
			if (dataset == null) return;

			FilterRows(
				dataset.tblConfig_EmployeeGroup, row => (!CheckDeviceRowAccess(row, EmployeeGroupDeviceType)));

			FilterRows(
				dataset.tblConfig_Employee,
				row =>
					{
						// item not in agent groups
						var result = CheckDeviceRowAccess(row, EmployeeDeviceType);

						// for real time items (active and inactive, filter inactive on web)
						if (result)
						{
							var employee = (DSEmployee.tblConfig_EmployeeRow)row;

							// An employee is kept only if access is granted and it is real-time.
							// The active check is added only when filters apply.
							result = employee.isRealTime;

							// handle for m&c that doesn't have realtime reporting
							if (result && applyFiltering)
							{
								result = employee.IsActive;
							}
						}

						return !result;
					});
		}

        /// <summary>
        /// The filter extension groups.
        /// </summary>
        /// <param name="dataset">The dataset.</param>
        void FilterExtensionGroups(DSExtension dataset)
        {
            if (dataset == null)
            {
                return;
            }

            FilterRows(
                dataset.tblConfig_Extension, row =>
                {
                    // item is not in device groups
                    var extension = (DSExtension.tblConfig_ExtensionRow)row;

                    var result = true;

                    // For business-reporter or call-accounting-only licences, only costed
                    // extensions remain. Extensions are always filtered on active and real-time,
                    // since this table ignores the real-time-only flag.
                    if (Authentication.Instance.CurrentIdentity.LicenseInfo.IsBusinessReporterAndOrCallAccountingOnly) {
                        result = extension.IsCosted;
                    }

                    // for real time items (active and inactive, filter inactive on web)
                    if (result)
                    {
                        result = extension.isActive && extension.IsRealTime;
                    }

                    return !result;
                });
        }

		/// <summary>
		/// Goes through each of the rows in the supplied table and removes the row if shouldFilter is true.
		/// </summary>
		/// <param name="dataTable">The data table.</param>
		/// <param name="shouldFilter">The should filter.</param>
		void FilterRows(DataTable dataTable, Func<DataRow, bool> shouldFilter)
		{
			// Rows already deleted or detached are skipped before the predicate runs, because
			// reading their fields throws.
			foreach (var deleted in dataTable.AsEnumerable().Where(row => row.IsAccessible()).Where(shouldFilter))
			{
				try
				{
					deleted.Delete();
				}
				catch (DeletedRowInaccessibleException deletedRowInaccessibleException)
				{
					Logger.Log(this, Level.Warning, "Trying to delete an already deleted row + {0}", deletedRowInaccessibleException);
				}
			}

			// Committing removes the deleted rows, so consumers never see rows in the Deleted
			// state.
			dataTable.AcceptChanges();
		}

		/// <summary>
		/// Filters the agent groups.
		/// </summary>
		/// <param name="dataset">The dataset.</param>
		/// <param name="applyFilters">if set to <c>true</c> [apply filters].</param>
		void FilterAgentGroups(DSAgent dataset, bool applyFilters)
		{
			if (dataset == null)
			{
				return;
			}

			FilterRows(
				dataset.tblConfig_AgentGroup, row => (!CheckDeviceRowAccess(row, AgentGroupDeviceType)));

			FilterRows(
				dataset.tblConfig_Agent,
				row =>
					{
						// item not in agent groups
						var result = CheckDeviceRowAccess(row, AgentDeviceType);

						// agent is an employee and not for real-time reporting
						if (result)
						{
							var agent = (DSAgent.tblConfig_AgentRow) row;

							if (!agent.IsFKEmployeeNull())
							{
								var owner = agent.tblConfig_EmployeeRow;

								if(owner != null)
								{
									// An agent linked to an employee follows that employee's
									// real-time flag. An agent with no employee, or whose employee
									// row is absent, keeps its own access result.
									result = owner.isRealTime;
								}
							}

							// for real time items (active and inactive, filter inactive on web)
							if (result && applyFilters)
							{
								result = agent.isActive && agent.IsRealTime;
							}
						}

						return !result;
					});
		}

		/// <summary>
		/// Filters the queue groups.
		/// </summary>
		/// <param name="dataset">The dataset.</param>
		/// <param name="applyFilters">if set to <c>true</c> [apply filters].</param>
		void FilterQueueGroups(DSQueue dataset, bool applyFilters)
		{
			if (dataset == null)
			{
				return;
			}

			FilterRows(
				dataset.tblConfig_QueueGroup, row => (!CheckDeviceRowAccess(row, QueueGroupDeviceType)));

			FilterRows(
				dataset.tblConfig_Queue,
				row =>
					{
						var result = CheckDeviceRowAccess(row, QueueDeviceType);

						if (result && applyFilters)
						{
							var queue = (DSQueue.tblConfig_QueueRow)row;

							result = queue.isActive && queue.IsRealTime;
						}

						return !result;
					});
		}

		/// <summary>
		/// Checks with the principal to verify access.
		/// </summary>
		/// <param name="row">The row.</param>
		/// <param name="type">The type.</param>
		/// <returns></returns>
		static bool CheckDeviceRowAccess(DataRow row, int type)
		{
			// Rows that are missing, deleted or detached count as not accessible.
			if ((row == null) || (row.RowState == DataRowState.Deleted) || (row.RowState == DataRowState.Detached))
			{
				return false;
			}

			var principal = Authentication.Instance.CurrentPrincipal;

			principal.AuthorizationParameters["operation"] = string.Format("{0}{1}/{2}", "uuid://DEVICE/", type, (Guid)row["Pkey"]);

			return principal.CheckAccess();
		}

		#endregion 

		#region Event Handlers 

		/// <summary>
		/// Event handler:  Backup Started Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void BackupStartedEventReceived(object sender, ReceivedEventArgs args)
		{
			InvokeHandler(mBackupStartedEventHandler, args);
		}


		/// <summary>
		/// Event handler:  Backup Complete Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void BackupCompleteEventReceived(object sender, ReceivedEventArgs args)
		{
			InvokeHandler(mBackupCompleteEventHandler, args);
		}

		/// <summary>
		/// Event handler:  Restore Started Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void RestoreStartedEventReceived(object sender, ReceivedEventArgs args)
		{
			InvokeHandler(mRestoreStartedEventHandler, args);
		}

		/// <summary>
		/// Event handler:  Restore Complete Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void RestoreCompleteEventReceived(object sender, ReceivedEventArgs args)
		{
			InvokeHandler(mRestoreCompleteEventHandler, args);
		}

		/// <summary>
		/// Event handler:  Server Address Changed Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void ServerAddressChangedEventReceived(object sender, ReceivedEventArgs args)
		{
			InvokeHandler(mServerAddressChangedEventHandler, args);
		}
		
		/// <summary>
		/// Event handler:  Mitai Refresh All Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void MitaiSyncAllDevicesEventReceived(object sender, ReceivedEventArgs args)
		{
			InvokeHandler(mMitaiSyncAllDevicesHandler, args);
		}
		
		/// <summary>
		/// Event handler:  Configuration data changed Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		private void ConfigurationDataChangedEventReceived(object sender, ReceivedEventArgs args)
		{
			lock (mLockObject)
			{
				try
				{
					// we need to make sure that we only process this event once per second 
					// or it this is a link to a previous event. 
					if ((DateTime.Now - mLastConfigChanged).TotalSeconds < Properties.Settings.Default.ConfigChangedEventMinThresholdSeconds)
					{
						Logger.Log(this, Level.Debug, "Configuration changed received within threshold. Caches alredy in sync");
						return;
					}

					Logger.Log(this, Level.Debug, "Configuration changed received. RELOAD / UPDATING CACHES");
					
					// Clear the cached data since now it is old
					Cache.ClearCache();

					/*
					 * Load agent, extension and employee data since they are used alot in the application and if we load it early
					 * we hopefully won't have to wait later...
					 * 
					 * NOTE:  Cache update is only required if the device information is sent down accordingly.  It is only required
					 *        for those items that are being used.  Do not just update the caching 
					 */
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

					// The timestamp is set only after all reloads succeed. If a reload throws, the
					// next event is not throttled.
					mLastConfigChanged = DateTime.Now;
				}
				finally 
				{
		            // Handlers are notified even for throttled or failed reloads.
		            Logger.Log(this, Level.Debug, "Configuration changed received. Notifying Handlers");

					if (mConfigurationDataChangedEventHandler != null)
					{
						mConfigurationDataChangedEventHandler(this, args);
					}
		        }
			}

		}

		#endregion

		#region Private Helper Methods

		/// <summary>
		/// Removes the Event, accounting for the fact that it may come either from a local message in memory or a remote message through .NET Remoting
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="clientEventHandler"></param>
		/// <param name="localEventHandler"></param>
		/// <param name="remoteEvent"></param>
		/// <param name="remoteEventHandler"></param>
		private void RemoveEvent<T>(EventHandler<T> clientEventHandler, ref EventHandler<T> localEventHandler, ref RemoteEvent remoteEvent, RemoteEventReceivedDelegate remoteEventHandler) where T : EventArgs
		{
			// As in AddEvent<T>, a missing proxy event falls back to the remote event path.
			var proxyEvent = GetProxyEvent();

			if (((Transport == ProxyTransport.None) && (proxyEvent != null)))
			{
				proxyEvent.RemoveEventHandler(InnerChannel, clientEventHandler);
			}
			else
			{
				RemoteEventUtil.RemoveEvent(clientEventHandler, ref localEventHandler, ref remoteEvent, remoteEventHandler);
			}
		}

		/// <summary>
		/// Removes the event, accounting for the fact that it may come either from a local message or a remote message through .NET Remoting
		/// </summary>
		/// <param name="clientEventHandler"></param>
		/// <param name="localEventHandler"></param>
		private void RemoveEvent(RemoteEventReceivedDelegate clientEventHandler, ref RemoteEventReceivedDelegate localEventHandler)
		{
			if (Transport == ProxyTransport.None)
			{
				GetProxyEvent().RemoveEventHandler(InnerChannel, clientEventHandler);
			}
			else
			{
				localEventHandler = (RemoteEventReceivedDelegate)DelegateHelper.RemoveHandler(localEventHandler, clientEventHandler);
			}
		}


		/// <summary>
		/// Adds the Event, accounting for the fact that it may come either from a local message in memory or a remote message through .NET Remoting
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="clientEventHandler"></param>
		/// <param name="localEventHandler"></param>
		/// <param name="remoteEvent"></param>
		/// <param name="remoteEventHandler"></param>
		/// <param name="remoteEventName"></param>
		private void AddEvent<T>(EventHandler<T> clientEventHandler, ref EventHandler<T> localEventHandler, ref RemoteEvent remoteEvent, RemoteEventReceivedDelegate remoteEventHandler, string remoteEventName) where T : EventArgs
		{
			var proxyEvent = GetProxyEvent();

			// On the Dll transport, a missing proxy event falls back to the remote path rather
			// than throwing, as in RemoveEvent<T>. The other AddEvent and RemoveEvent overloads do
			// not make this check.
			if (((Transport == ProxyTransport.None) && (proxyEvent != null)))
			{
				proxyEvent.AddEventHandler(InnerChannel, clientEventHandler);
			}
			else
			{
				RemoteEventUtil.AddEvent(clientEventHandler, ref localEventHandler, ref remoteEvent, remoteEventHandler, remoteEventName);
			}
		}

		/// <summary>
		/// Adds the Event, accounting for the fact that it may come either from a local message in memory or a remote message through .NET Remoting
		/// </summary>
		/// <param name="clientEventHandler"></param>
		/// <param name="localEventHandler"></param>
		/// <param name="remoteEvent"></param>
		/// <param name="remoteEventHandler"></param>
		/// <param name="remoteEventName"></param>
		private void AddEvent(RemoteEventReceivedDelegate clientEventHandler, ref RemoteEventReceivedDelegate localEventHandler, ref RemoteEvent remoteEvent, RemoteEventReceivedDelegate remoteEventHandler, string remoteEventName)
		{
			if (Transport == ProxyTransport.None)
			{
				GetProxyEvent().AddEventHandler(InnerChannel, clientEventHandler);
			}
			else
			{
				localEventHandler = (RemoteEventReceivedDelegate)DelegateHelper.AddHandler(localEventHandler, clientEventHandler);

				RemoteEventUtil.CreateRemoteEvent(ref remoteEvent, remoteEventName, remoteEventHandler);
			}
		}

		/// <summary>
		/// Gets the proxy event. This retrieves the event from the contract that has just been called. It uses the name of the caller to identify the event by stripping the "add" or "remove" from the method name.
		/// </summary>
		/// <returns></returns>
		private EventInfo GetProxyEvent()
		{
			// Frame 0 is this method, frame 1 is AddEvent or RemoveEvent, frame 2 is the event
			// accessor such as "add_BackupStarted". So the event name is whatever follows the
			// first underscore. Calling this from anywhere but directly inside AddEvent or
			// RemoveEvent, or inlining one of those frames, makes it look up the wrong name.
			var caller = new StackTrace().GetFrame(2).GetMethod().Name;

			// If the accessor name has no underscore, IndexOf returns -1 and the whole name is
			// used. GetEvent returns null when the inner channel has no event by that name.
			return InnerChannel.GetType().GetEvent(caller.Substring(caller.IndexOf('_') + 1));
		}

		/// <summary>
		/// Invokes the handler.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="eventHandler">The event handler.</param>
		/// <param name="args">The args.</param>
		private void InvokeHandler<T>(EventHandler<T> eventHandler, ReceivedEventArgs args) where T : EventArgs
		{
			if (eventHandler != null)
			{
				var eventArgs = RemoteEventUtil.GetEventArgs<T>(args);

				// Only backup-complete payloads carry a file path that needs the host rewritten
				// before reaching subscribers.
				if (eventArgs is BackupCompleteEventArgs)
				{
					(eventArgs as BackupCompleteEventArgs).Response.BackedupFilePath = SwitchReceivedServerAddress((eventArgs as BackupCompleteEventArgs).Response.BackedupFilePath);
				}

				eventHandler(this, eventArgs);					 
			}
		}

        /// <summary>
        /// Updates the data.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="C"></typeparam>
		/// <param name="callServer">The call server.</param>
		/// <param name="request">The request.</param>
		/// <returns></returns>
		private T UpdateData<T, C>(CallServerHandler<T, C> callServer, C request)
			where T : Response
			where C : Request
		{
			var response = CallInnerChannelWithRetry(() => callServer(request));

			// Any update clears the whole local cache, so the next reads fetch current data from
			// the server.
			Cache.ClearCache();

			return response;
		}

        /// <summary>
        /// Trigger the resilient eventwork for you site data change
        /// </summary>
        /// <param name="eventArgs"></param>
		void TrySyncYourSite(EntityDataChangedEventArgs eventArgs)
        {
            // Remote events and the retry timer can run this at the same time, so syncs are
            // serialised per instance.
            lock (mProcessYourSiteChangeLock)
            {
                SyncResult<DSYourSite> result = null;

                try
                {
                    result = SyncYourSite(eventArgs.SyncStamp);
                }
                catch (Exception exception)
                {
                    Logger.Log(this, exception);
                }

                if (result != null && result.InSyncWithServer)
                {
					// Resilient handlers get the freshly synced data set, then buffered entity
					// events are released.
					DelegateHelper.Trigger(ResilientConfigDataChangedStorage, new ResilientConfigDataChangedArgs(result.Data, eventArgs.SyncStamp));

                    EntityChangedEventBuffer.Release();
                }
                else
                {
                    // backup logic/don't have a mechanism to get back sync with server faster
                    Logger.Log(this, Level.Debug, "Failed to sync YourSite.  Trying again in {0}", mRetryInterval);
                    // On a failed sync, the timer retries at mRetryInterval. The buffered events
                    // stay held until a retry succeeds. With the Dll transport there is no timer,
                    // so no retry happens.
                    StartTimer();
                }
            }
        }

        /// <summary>
        /// Executed when the timer interval has elapsed, while starting and retrying
        /// </summary>
        /// <param name="state">The state object passed in when the timer was started</param>
		void OnRetryTimerElapsed(object state)
        {
            // The timer is stopped before retrying, so a slow sync cannot overlap with the next
            // tick. A further failure starts it again.
            StopTimer();
            // Empty args give Guid.Empty, which makes SyncYourSite fetch the server's current
            // stamp.
            TrySyncYourSite(new EntityDataChangedEventArgs());
        }

        /// <summary>
        /// Starts the retry timer
        /// </summary>
        private void StartTimer()
        {
            if (mRetryTimer != null)
            {
                mRetryTimer.Change(mRetryInterval, mRetryInterval); // start retry timer
            }
        }

        /// <summary>
        /// Stops the retry timer, if activated
        /// </summary>
        private void StopTimer()
        {
            if (mRetryTimer != null)
            {
                // Minus one millisecond is Timeout.Infinite, which disables the timer without
                // disposing it.
                var infinite = TimeSpan.FromMilliseconds(-1);
                mRetryTimer.Change(infinite, infinite); // make go bye bye
            }
        }

        /// <summary>
		/// Gets the sync stamp
		/// </summary>
		/// <param name="syncStamp"></param>
        /// <returns></returns>
        private Guid GetSyncStamp(Guid syncStamp)
        {
            // Guid.Empty means "ask the server for the current stamp", which costs an extra round
            // trip.
            return syncStamp != Guid.Empty ? syncStamp : GetSyncStamp(new GetSyncStampRequest()).SyncStamp;
        }

        /// <summary>
        /// Event handler:  Remote Entity Data Changed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void OnRemoteEntityDataChanged(object sender, ReceivedEventArgs args)
		{
            Logger.Log(this, Level.Info, "OnEntityDataChanged @ {0} Instance {1}", DateTime.Now, GetHashCode());

			var eventArgs = RemoteEventUtil.GetEventArgs<EntityDataChangedEventArgs>(args);

            // The event is buffered before the sync. The buffer is released to EntityDataChanged
            // subscribers only after a successful YourSite sync, so they see the change after the
            // site data is current.
            EntityChangedEventBuffer.Buffer(eventArgs);

            TrySyncYourSite(eventArgs);
        }

        /// <summary>
        /// Syncs the data set with the server
        /// </summary>
        /// <typeparam name="REQ"></typeparam>
        /// <typeparam name="RES"></typeparam>
        /// <typeparam name="DS"></typeparam>
        /// <param name="request"></param>
        /// <param name="forwardCall"></param>
        /// <returns></returns>
        RES SyncDataSet<REQ, RES, DS>(REQ request, Func<REQ, RES> forwardCall)
                        where REQ : SyncRequest
                        where RES : SyncResponse<DS>, new()
                        where DS : DataSet, new()
				                                                                                    {
            // The first call goes to the server with CompareLocally set. When that request arrives
            // back here with the flag already set, the compressed local data set is returned
            // instead of calling again, which avoids recursion through the inner channel.
            if (request.CompareLocally)
            {
                // inesrt compressed/serialized dataset into result to avoid server resource consumption
                return new RES
                     {
                         Data = DataSetSyncFactory.GetInstance().GetCompressedDataSet<DS>(),
                         TimeStamp = DateTime.UtcNow,
                     };
            }
            
            // This mutates the caller's request, so reusing it later takes the local path.
            request.CompareLocally = true;
            return CallInnerChannelWithRetry(() => forwardCall(request));
        }

        #endregion

        #region Web Address Changing Methods

		internal static string SwitchReceivedServerAddress(string path)
		{
			try
			{
				if (!string.IsNullOrEmpty(path))
				{
					var uriBuilder = new UriBuilder(path);
					// Remote URIs are rewritten to the enterprise address, so paths returned by
					// the server stay reachable from this client. Local file paths and URIs
					// already on that host are left as they are.
					if(!uriBuilder.Uri.IsFile && uriBuilder.Host != jaltaRen.BAL.Settings.Common.EnterpriseIPAddress)
					{
						uriBuilder.Host = jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;
						path = uriBuilder.Uri.GetComponents(UriComponents.AbsoluteUri, UriFormat.Unescaped);
					}
				}
			} 
			catch (Exception exception)
			{
				// A path that cannot be parsed is returned unchanged rather than failing the call.
				Logger.Log(Level.Warning,"Could not parse the path in order to change the server host address: {0}.  Exception caught: {1}", path, exception);
			}

			return path;
		}
		#endregion Web Address Changing Methods

		/// <summary>
		/// Calls the server with the supplied request.
		/// </summary>
		private delegate T CallServerHandler<out T, in C>(C request)
			where T : Response
			where C : Request;
	}
}
