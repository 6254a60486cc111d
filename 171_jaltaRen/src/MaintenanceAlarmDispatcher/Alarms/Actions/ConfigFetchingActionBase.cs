using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.MaintenanceAlarmDispatcher.Properties;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.Alarms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms.Actions
{
	/// <summary>
	/// Base class for Alarm actions that fetch their configuration. This class takes
	/// care of many of the repetitive task of configuring an alarm action by watching
	/// for configuration changes and periodically fetching them.
	/// </summary>
	internal abstract class ConfigFetchingActionBase : IAlarmAction
	{
		/// <inheritdoc cref="IAlarmAction.Type" />
		public abstract ActionType Type { get; }

		/// <inheritdoc cref="IAlarmAction.TriggerOnAllAlarms" />
		public bool TriggerOnAllAlarms => false;

		/// <inheritdoc cref="IAlarmAction.TriggeringAlarmIds" />
		public List<Guid> TriggeringAlarmIds => mTriggerOnAlarmIds;

		/// <inheritdoc cref="IAlarmAction.NotificationMap" />
		public IDictionary<Guid, AlarmNotification> NotificationMap => cNotificationMap;

		/// <inheritdoc cref="IAlarmAction.UpdateNotificationMap" />
		public void UpdateNotificationMap( IDictionary<Guid, AlarmNotification> notificationMap )
		{
			// The lock is taken on the old map, so a caller locking the new map is not excluded
			// while it is swapped in.
			lock ( NotificationMap )
			{
				cNotificationMap = notificationMap;
			}

			UpdateNotificationTriggers();
		}

		/// <inheritdoc cref="IAlarmAction.UpdateNotificationTriggers" />
		public void UpdateNotificationTriggers()
		{
			// A null or empty map clears the previous trigger list.
			if ( NotificationMap.IsNullOrEmpty() )
			{
				lock ( TriggeringAlarmIds )
				{
					TriggeringAlarmIds.Clear();
				}
				return;
			}

			lock ( TriggeringAlarmIds )
			{
				TriggeringAlarmIds.Clear();

				foreach ( var item in NotificationMap )
				{
					// Alarms whose notification does not enable this action's type are dropped;
					// the list is rebuilt from scratch each time.
					if ( item.Value.EnabledActionTypes.Contains( Type ) )
					{
						TriggeringAlarmIds.AddUnique( item.Value.Id );
					}
					else
					{
						TriggeringAlarmIds.Remove( item.Value.Id );
					}
				}
			}
		}

		/// <inheritdoc cref="IAlarmAction.Initialize" />
		public void Initialize()
		{
			AttachToEntityDataChanges();
			// The fetcher runs until one load succeeds, then FetchConfig stops it.
			mConfigFetcher.Start();
		}

		/// <inheritdoc cref="IAlarmAction.Process" />
		public abstract void Process( IEnumerable<AlarmStatus> aChangedStatuses, IEnumerable<AlarmStatus> aActiveAlarms );

		/// <summary>
		/// Constructor.
		/// </summary>
		protected ConfigFetchingActionBase()
		{
			mConfigFetcher = new PeriodicActionExecutorFactory().Create(
				"Config fetcher thread",
				Settings.Default.ConfigFetchInterval,
				"Error fetching configuration",
				FetchConfig );
		}

		/// <summary>
		/// Attaches to data changes of configuration provider entities.
		/// </summary>
		protected abstract void AttachToEntityDataChanges();

		/// <summary>
		/// Loads configuration.
		/// </summary>
		protected abstract void LoadConfiguration();

		/// <summary>
		/// Raised when something changes.
		/// </summary>
		/// <param name="aSender">Sender.</param>
		/// <param name="aArgs">Event arguments.</param>
		protected void OnEntityChanged( object aSender, EntityDataChangedEventArgs aArgs )
		{
			// A configuration change restarts the fetcher so settings are reloaded on the next
			// interval.
			mConfigFetcher.Start();
		}

		void FetchConfig()
		{
			LoadConfiguration();
			// Stop runs only after LoadConfiguration returns; if loading throws, the fetcher keeps
			// retrying each interval.
			mConfigFetcher.Stop();
		}

		/// <summary>
		/// Static, so every action subclass shares one notification map; replacing it from any
		/// action replaces it for all.
		/// </summary>
		static IDictionary<Guid, AlarmNotification> cNotificationMap = new Dictionary<Guid, AlarmNotification>();
		readonly List<Guid> mTriggerOnAlarmIds = new List<Guid>();
		readonly IPeriodicActionExecutor mConfigFetcher;
	}
}
