/*
 * Runs as a single WCF service instance that gathers alarm statuses from connected monitoring
 * clients, queues them, and hands them in batches to an AlarmActionManager on a periodic thread.
 * The constructor starts a configuration fetcher that runs Initialize and a checker that pings
 * clients every minute. Initialize loads the alarm configuration, subscribes to entity change
 * events, then stops the fetcher and starts the status processor. Clients register through
 * IsOnline, keyed by their callback channel's hash code, and receive pushed configuration changes
 * and alarm clears. The status queue is shared between service calls, channel events and the
 * processor thread, so every access to it takes a lock on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.Configuration.EnterpriseServices.Client;
using static jaltaRen.Configuration.EnterpriseServices.Client.Authentication;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.MaintenanceAlarmDispatcher.Alarms.Actions;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.Alarms.Alerts;
using jaltaRen.MaintenanceAlarmDispatcher.Properties;
using jaltaRen.Monitoring.Client.Alarms.Configuration;

namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms
{
	/// <summary>
	/// One instance serves every call and calls may run at once, so the client list and status
	/// queue are both reached from several threads at the same time.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class AlertDispatcher : IAlertDispatcher, IClusteredService
	{
		#region Instance Variables
		/// <summary>
		/// Keyed by the hash code of each client's callback channel; the pair holds the client's
		/// remote address (First) and its callback channel (Second).
		/// </summary>
		private readonly ThreadSafeDictionary<int, Pair<string, IAlertDispatcherCallback>> mClientList;
		/// <summary>
		/// Filled by service calls and connection events and emptied on every processor tick; each
		/// access locks on this list.
		/// </summary>
		private readonly List<AlarmStatus> mStatusQueue = new List<AlarmStatus>();
		private readonly AlarmActionManager mAlarmActionManager;
	    private readonly IPeriodicActionExecutor mConfigFetcher;
	    private readonly IPeriodicActionExecutor mStatusProcessor;
	    /// <summary>
	    /// Stays null until Initialize succeeds, or if no connection alarm is configured;
	    /// QueueConnectionLostAlarm then queues nothing.
	    /// </summary>
	    private AlarmConfig mConnectionAlarm;
		private readonly IPeriodicActionExecutor mClientConnectionChecker;
		/// <summary>
		/// OnRestoreComplete compares against this set to mark restored alarms as Edit or Add.
		/// </summary>
		private AlarmConfigCollection mLastLoadedAlarms;
		#endregion

		public AlertDispatcher(IRssFeed rssFeed)
		{
            PeriodicActionExecutorFactory threadFactory = new PeriodicActionExecutorFactory();
			mAlarmActionManager = new AlarmActionManager(rssFeed);
			mClientList = new ThreadSafeDictionary<int, Pair<string, IAlertDispatcherCallback>>();
			// Created but not started here; Initialize starts it only after the configuration and
			// action manager are ready, so statuses queued before then wait in the queue.
			mStatusProcessor = threadFactory.Create("Alert dispatcher thread", TimeSpan.FromSeconds(10), "Error processing statuses", ProcessQueuedStatuses);
		    // Initialize calls Stop on this executor only as its last step, so it keeps firing at
		    // the configured interval until one run gets that far.
		    mConfigFetcher = threadFactory.Create("Initial configuration fetcher thread", Settings.Default.ConfigFetchInterval, "Error setting publisher configuration", Initialize);
            mConfigFetcher.Start();
			mClientConnectionChecker = threadFactory.Create("ClientCheck thread", TimeSpan.FromMinutes(1), "Error pinging client", CheckClientConnections);
			mClientConnectionChecker.Start();
		}

		/// <summary>
		/// This is the method that callers will hit to determine if the service is online.
		/// If nothing is returned, then the service should be considered to be running.
		/// </summary>
		public void IsOnline()
		{
			try
			{
				IAlertDispatcherCallback callbackChannel = OperationContext.Current.GetCallbackChannel<IAlertDispatcherCallback>();
				// The channel's hash code identifies the client; a reconnect brings a new channel
				// and so a new entry.
				int channelHashCode = callbackChannel.GetHashCode();
				var endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
				var channelConfiguration = new Pair<string, IAlertDispatcherCallback>(endpointProperty.Address, callbackChannel);
				// A known client only has its pair replaced, so the Closed handler is attached
				// once per channel.
				if (mClientList.ContainsKey(channelHashCode))
					mClientList[channelHashCode] = channelConfiguration;	// Update the client object
				else
				{
					Logger.Log(this, Level.Debug, "Alarm agent {0} connected", endpointProperty.Address);
					((ICommunicationObject)callbackChannel).Closed += OnClientDisconnected;
					mClientList.Add(channelHashCode, channelConfiguration);
					// Runs after Add because it reads the client's address from mClientList;
					// passing false gives value 0 for the restored connection.
					QueueConnectionLostAlarm(channelHashCode, false);

                	// Fetch the current statuses of the newly connected client and queue them.
                	GetCurrentAlarmStatusesResponse response = callbackChannel.GetCurrentAlarmStatuses(new GetCurrentAlarmStatusesRequest());
                	// The client's current statuses are fetched synchronously inside its own
                	// IsOnline call and queued like posted statuses.
                	if (response.HasErrors())
                		Logger.Log(this, Level.Warn, "Getting current statuses from client {0} received error:  {1}", endpointProperty.Address, response.Error);
                	else
                		QueueStatuses(response.CurrentStatuses);
                }
			}
			catch (Exception ex)
			{
				// Errors are logged and not returned, so the caller sees the call succeed even if
				// registration failed.
				Logger.Log(this, Level.Error, "An error occured during the IsOnline() check from a client:  {0}", ex);
			}
		}

		/// <summary>
		/// Processes the alert requests from the clients--the statuses are queued and handled
		/// by the status processing thread.
		/// </summary>
		public PostAlarmStatusesResponse PostAlarmStatuses(PostAlarmStatusesRequest aStatuses)
		{
            // We will handle the alert dispatching in a different thread so that the device monitoring clients
            // do not time out waiting for the responses.  Also, since an alert could be generated from a client,
            // we need to decouple the threads to avoid cross-calling.
			QueueStatuses(aStatuses.StatusData);
			// Returns at once; the queued statuses are handled on the processor's next 10-second
			// tick.
			return new PostAlarmStatusesResponse();
		}

        /// <summary>
        /// Retrieves the configuration of alarms.
        /// </summary>
        public GetConfigurationResponse GetConfiguration(GetConfigurationRequest aRequest)
		{
            // Loads the alarm configuration afresh on each call rather than using
            // mLastLoadedAlarms.
            GetConfigurationResponse response = new GetConfigurationResponse();
			foreach (IEntity entity in new AlarmConfigCollection().Load())
			{
				var alarmConfig = (AlarmConfig)entity;
                response.ConfiguredAlarms.Add(Convert(alarmConfig));
			}

			response.DisabledClassifiers.AddRange(FetchDisabledClassifiers());
			return response;
		}

		/// <summary>
		/// For each registered client the clear is sent and then applied locally through the action
		/// manager, so the local clear runs once per client whose call does not throw, and not at
		/// all when no client is registered.
		/// </summary>
		public void ClearAlarms(List<Guid> aAlarmIds)
		{
			// Send clear alarm messages to all known clients
			foreach (Pair<string, IAlertDispatcherCallback> client in mClientList.Values)
			{
				try
				{
					client.Second.RaiseClearAlarms(aAlarmIds);
					aAlarmIds.ForEach(mAlarmActionManager.ClearAlarmsByAlarmID);
				}
				catch (Exception ex)
				{
					Logger.Log(this, Level.Warn, "Exception occurred sending clear alarms to client {0}:  {1}", client.First, ex);
				}
			}
		}

		private void OnClientDisconnected(object aSender, EventArgs aArgs)
		{
			var channel = (IAlertDispatcherCallback)aSender;
			int channelHashCode = channel.GetHashCode();
			((ICommunicationObject)channel).Closed -= OnClientDisconnected;

			// Queued before Remove because both this call and the log line read the client's
			// address from mClientList; true gives value 1 for the lost connection.
			QueueConnectionLostAlarm(channelHashCode, true);
			Logger.Log(this, Level.Debug, "Alarm agent {0} disconnected", mClientList[channelHashCode].First);
			mClientList.Remove(channelHashCode);
		}

        /// <summary>
        /// Order matters: login, load alarms, initialize the action manager, find the connection
        /// alarm, subscribe to changes, and only then stop the fetcher and start the status
        /// processor.
        /// </summary>
        private void Initialize()
	    {
            // Login in using local credentials.
            Authentication.Instance.LoginProcess("localhost");

            mLastLoadedAlarms = new AlarmConfigCollection().Load();
            mAlarmActionManager.Initialize(AlarmActionFactory.Create(), AlarmNotificationFactory.CreateFrom(mLastLoadedAlarms));
            // Looked up by a fixed identifier; a missing alarm comes back null and turns off
            // connection alarms.
            mConnectionAlarm = mLastLoadedAlarms[AlarmIdentifiers.SmaConnection];

            if (mConnectionAlarm == null)
                Logger.Log(this, Level.Warn, "No connection alarm was found.  No connnection alarms will be reported.");

            EntityCollection<AlarmConfigCollection, AlarmConfig>.EntityDataChanged += OnClientConfigChanged;
            // Media server changes reset the lookups and then go through the alarm change path, so
            // clients get a fresh disabled-classifier list.
            EntityCollection<MediaServerCollection, MediaServerBase>.EntityDataChanged += (aSender, aArgs) =>
                                                                                {
                                                                                RefreshMediaServerLookups();
                                                                                OnClientConfigChanged(aSender, aArgs);
                                                                                };
            EntityCollection<BusinessScheduleCollection, BusinessSchedule>.EntityDataChanged += OnBusinessScheduleChanged;
            EntityCollection<EnterpriseCollection, global::jaltaRen.Configuration.BusinessObjects.Enterprise>.EntityDataChanged += OnEnterpriseChanged;
            ServiceFactory.Configuration.CreateEnterpriseConfigService().RestoreComplete += OnRestoreComplete;

            mConfigFetcher.Stop();
            mStatusProcessor.Start();
	    }

        private static void OnEnterpriseChanged(object sender, EntityDataChangedEventArgs args)
        {
            LookUpManager.ResetEnterprise();
        }

        private void OnRestoreComplete(object aSender, RestoreCompleteEventArgs aArgs)
        {
            RefreshMediaServerLookups();
            OnBusinessScheduleChanged(null, null);
            OnEnterpriseChanged(null, null);
            var alarmCollection = new AlarmConfigCollection().Load();
            // Every alarm in the restored set is reported as a change: Edit if its ID was in the
            // previous load, Add otherwise. Example: previous {A, B}, restored {B, C} gives B as
            // Edit and C as Add; A is not listed at all.
            var changeList = alarmCollection.Select(aAlarm => new EntityDataChange { ID = aAlarm.ID, Name = aAlarm.Name,
                                                            ChangeType = mLastLoadedAlarms != null && mLastLoadedAlarms.Contains(aAlarm.ID) ? EntityDataChangeType.Edit : EntityDataChangeType.Add})
                                                    .ToList();
            OnClientConfigChanged(this, new EntityDataChangedEventArgs { ChangeList = changeList });
        }

		private void OnClientConfigChanged(object aSender, EntityDataChangedEventArgs aArgs)
		{
			LookUpManager.ResetAlarmConfigs();
		    mLastLoadedAlarms = new AlarmConfigCollection().Load();
			// Any change whose ID exists in the fresh load counts as changed, whatever its type;
			// deletions come only from changes typed Delete.
			List<AlarmConfig> changedAlarms = aArgs.ChangeList.Where(aChange => mLastLoadedAlarms.Contains(aChange.ID)).Select(aChange => mLastLoadedAlarms[aChange.ID]).ToList();
			List<Guid> deletedAlarms = aArgs.ChangeList.Where(aChange => aChange.ChangeType == EntityDataChangeType.Delete).Select(aChange => aChange.ID).ToList();
			mAlarmActionManager.ChangeNotifications(AlarmNotificationFactory.CreateFrom(changedAlarms), deletedAlarms);
			SendConfigChangesToClients(changedAlarms, deletedAlarms, FetchDisabledClassifiers());
		}

        private static void RefreshMediaServerLookups()
	    {
            LookUpManager.ResetMediaServerCollections();
	    }

		private static List<string> FetchDisabledClassifiers()
		{
			// Media servers with EnabledForAlarms false, returned as their IDs in string form.
			return new MediaServerCollection().Where(MediaServerBase.Properties.EnabledForAlarms, false).Load().Cast<MediaServerBase>().Select(aMediaServer => aMediaServer.ID.ToString()).ToList();
		}

		/// <summary>
		/// Send changes to our clients.  This means that they need to refresh their lists with the included alarms, and
		/// then throw away any monitored items that match the alarms identified by the deleted alarms.
		/// </summary>
		private void SendConfigChangesToClients(ICollection<AlarmConfig> aChangedAlarms, IEnumerable<Guid> aDeletedAlarms, List<String> aDisabledClassifiers)
		{
			// One event args object is built and sent to every registered client.
			var eventArgs = new AlarmConfigChangedEventArgs { DisabledClassifiers = aDisabledClassifiers };
			eventArgs.ChangedAlarms.AddRange(aChangedAlarms.Select(Convert));
			eventArgs.DeletedAlarms.AddRange(aDeletedAlarms);

			// Send alarm messages to all known clients
			foreach (Pair<string, IAlertDispatcherCallback> client in mClientList.Values)
			{
				client.Second.RaiseConfigChanged(eventArgs);
			}
		}

	    private static AlarmConfiguration Convert(AlarmConfig aConfig)
	    {
	        // Thresholds are always listed Minor, Major, Critical, each with flags derived from
	        // its ThresholdType by the helpers below.
	        return new AlarmConfiguration(aConfig.ID, aConfig.Name, aConfig.DataSourcePath, aConfig.ClassifierType,
	                                      new List<Threshold<double>>
                                          {
                                              new Threshold<double>(aConfig.MinorThresholdInterval, aConfig.MinorThresholdValue, AlarmSeverity.Minor, IsUpperBound(aConfig.MinorThresholdType), IncludeBoundary(aConfig.MinorThresholdType), IsEnabled(aConfig.MinorThresholdType)),
                                              new Threshold<double>(aConfig.MajorThresholdInterval, aConfig.MajorThresholdValue, AlarmSeverity.Major, IsUpperBound(aConfig.MajorThresholdType), IncludeBoundary(aConfig.MajorThresholdType), IsEnabled(aConfig.MajorThresholdType)),
                                              new Threshold<double>(aConfig.CriticalThresholdInterval, aConfig.CriticalThresholdValue, AlarmSeverity.Critical, IsUpperBound(aConfig.CriticalThresholdType), IncludeBoundary(aConfig.CriticalThresholdType), IsEnabled(aConfig.CriticalThresholdType)) 
                                          },
	                                      aConfig.Enabled, aConfig.EnableOn, aConfig.ExecuteActionsOnValueChange, aConfig.DisabledClassifiers);
	    }
        private static bool IsEnabled(ThresholdType aThresholdType)
        {
            return aThresholdType != ThresholdType.Disabled;
        }

	    private static bool IncludeBoundary(ThresholdType aThresholdType)
		{
			// Example: UpperBoundIncludeBoundary gives upper bound and included boundary;
			// LowerBound gives neither; Disabled gives neither and IsEnabled returns false.
			return aThresholdType == ThresholdType.UpperBoundIncludeBoundary || aThresholdType == ThresholdType.LowerBoundIncludeBoundary;
		}

		private static bool IsUpperBound(ThresholdType aThresholdType)
		{
			return aThresholdType == ThresholdType.UpperBound || aThresholdType == ThresholdType.UpperBoundIncludeBoundary;
		}

        private static void OnBusinessScheduleChanged(object aSender, EntityDataChangedEventArgs aArgs)
    	{
    		LookUpManager.ResetBusinessScheduleCollection();
    	}

        #region Queue Methods

		/// <summary>
        /// Dequeues all statuses and processes them with the alarm action manager.
        /// </summary>
        private void ProcessQueuedStatuses()
        {
		    // The queue is drained under its lock and processed outside it, so queueing is not
		    // blocked while statuses are handled; the language is read each tick.
		    mAlarmActionManager.ProcessStatuses(DequeueStatuses(), LookUpManager.Enterprise.Language);
		}

        /// <summary>
        /// Queues statuses to be processed by the status processing thread.
        /// </summary>
        private void QueueStatuses(params AlarmStatus[] aStatuses)
        {
            QueueStatuses(aStatuses.AsEnumerable());
        }

        /// <summary>
        /// Queues a collection statuses to be processed by the status processing thread.
        /// </summary>
        private void QueueStatuses(IEnumerable<AlarmStatus> aStatuses)
        {
            lock (mStatusQueue)
            {
                // The sequence is enumerated inside the lock, so callers block only for the copy
                // into the queue.
                mStatusQueue.AddRange(aStatuses);
            }
        }

        /// <summary>
        /// Dequeues all statuses that currently exist and returns them to the caller.
        /// </summary>
        private IEnumerable<AlarmStatus> DequeueStatuses()
        {
            lock (mStatusQueue)
            {
                // Copying and clearing under one lock means no status added between the two steps
                // is lost; with nothing queued an empty list is returned.
                List<AlarmStatus> currentStatuses = new List<AlarmStatus>(mStatusQueue);
                mStatusQueue.Clear();

                return currentStatuses;
            }
        }

        #endregion

		#region Client Connection Methods

		private void QueueConnectionLostAlarm(int aClientId, bool aIsAlerting)
		{
			if (mConnectionAlarm != null)
			{
				// The value is 1.0 when the connection is lost and 0.0 when it is back; the
				// client's address is passed as the last argument.
				QueueStatuses(new AlarmStatus(mConnectionAlarm.ID, mConnectionAlarm.Name, GetConnectionAlarmSeverity(aIsAlerting),
					System.Convert.ToDouble(aIsAlerting), mClientList[aClientId].First));
			}
		}

		private AlarmSeverity GetConnectionAlarmSeverity(bool aIsAlerting)
		{
			// Thresholds are checked from Critical down and the first enabled one whose value the
			// status reaches wins. Example: critical value 1 and enabled gives Critical on a lost
			// connection (1 ≥ 1), while a reconnect (0) gives Normal unless an enabled threshold
			// has a value of 0 or less.
			int alarmStatus = System.Convert.ToInt32(aIsAlerting);
			if (alarmStatus >= mConnectionAlarm.CriticalThresholdValue && mConnectionAlarm.CriticalThresholdType != ThresholdType.Disabled)
				return AlarmSeverity.Critical;
			if (alarmStatus >= mConnectionAlarm.MajorThresholdValue && mConnectionAlarm.MajorThresholdType != ThresholdType.Disabled)
				return AlarmSeverity.Major;
			if (alarmStatus >= mConnectionAlarm.MinorThresholdValue && mConnectionAlarm.MinorThresholdType != ThresholdType.Disabled)
				return AlarmSeverity.Minor;
			return AlarmSeverity.Normal;
		}

		private void CheckClientConnections()
		{
			// Ping all known clients
			foreach (Pair<string, IAlertDispatcherCallback> client in mClientList.Values)
			{
				try
				{
					// A failed ping is only logged; the client leaves the list only through its
					// channel's Closed event.
					client.Second.IsOnline();
				}
				catch (Exception ex)
				{
					Logger.Log(this, Level.Warn, "Exception occurred checking client {0} online state:  {1}", client.First, ex);
				}
			}
		}

        #endregion
    }
}
