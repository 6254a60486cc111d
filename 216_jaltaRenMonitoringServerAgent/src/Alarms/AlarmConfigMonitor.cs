/*
 * Keeps the agent's alarm configurations and globally disabled classifiers current and exposes
 * them to the rest of the agent. At construction it loads both lists from cache files next to the
 * application, so they have values before the server answers. It then starts a periodic fetch that
 * polls the alert dispatcher until a non-empty alarm list arrives. After that first answer,
 * polling stops and pushed change notifications are applied instead. Every accepted change is
 * written back to the cache files and announced through the two change events. The alarm list is
 * also used to turn alarm Guids into names for the external data store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.Alarms.Alerts;
using jaltaRen.Monitoring.Client.Alarms.Configuration;
using jaltaRen.Monitoring.ServerAgent.Properties;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    internal class AlarmConfigMonitor : IDisposable
    {
        /// <summary>
        /// Both cache paths sit in the application base directory; the alarm list is stored as JSON
        /// and the classifier list as XML.
        /// </summary>
        private static readonly string cAlarmConfigCacheFile = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "AlarmConfig.json" );
        private static readonly string cDisabledClassifiersCacheFile = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "DisabledClassifiers.xml" );

        private readonly IAlertDispatcher mAlertDispatcher;
        private readonly IAlertDispatcherCallback mAlertDispatcherCallback;
        private readonly IPeriodicActionExecutor mConfigFetcher;
        private List<AlarmConfiguration> mConfiguredAlarms;
        /// <summary>
        /// Guards the alarm list during merges and name lookups.
        /// </summary>
        private readonly object mAlarmsLock = new object();
        private List<string> mDisabledClassifiers;

        public AlarmConfigMonitor( IAlertDispatcher aAlertDispatcher, IAlertDispatcherCallback aAlertDispatcherCallback )
        {
            mAlertDispatcher = aAlertDispatcher;
            mAlertDispatcherCallback = aAlertDispatcherCallback;
            mConfigFetcher =
                            new PeriodicActionExecutorFactory().Create(
                                                                            "Initial config fetcher thread",
                                                                            Settings.Default.ConfigRecheckInterval,
                                                                            "Unable to fetch alarm config from server",
                                                                            GetConfigFromServer );
            mConfiguredAlarms = ReadFromAlarmCache();
            mDisabledClassifiers = ReadFromDisabledClassifierCache();
            LogDisabledClassifiers();
            // Unhooked again in Dispose.
            ExternalDataStore.RawAlarmNameLookup += ExternalDataStore_RawAlarmNameLookup;
            // Started last, so the caches are loaded before the first fetch can replace them.
            mConfigFetcher.Start();
        }

        /// <summary>
        /// Resolves an alarm Guid to its configured name, or returns the Guid's string form when no
        /// loaded alarm has that Id.
        /// </summary>
        private string ExternalDataStore_RawAlarmNameLookup( Guid e )
        {
            AlarmConfiguration lConfig;
            lock( mAlarmsLock )
            {
                lConfig = this.Alarms.Where( a => a.Id == e ).FirstOrDefault();
            }
            if( lConfig != null )
            {
                return lConfig.Name;
            }

            return e.ToString();
        }

        public event Action<IEnumerable<AlarmConfiguration>, IEnumerable<Guid>> AlarmConfigChanged;

        public event Action<IEnumerable<string>> DisabledClassifiersChanged;
        public IEnumerable<AlarmConfiguration> Alarms
        {
            get { return mConfiguredAlarms; }
        }

        public IEnumerable<string> DisabledClassifiers
        {
            get { return mDisabledClassifiers; }
        }

        public void Dispose()
        {
            ExternalDataStore.RawAlarmNameLookup -= ExternalDataStore_RawAlarmNameLookup;
            mAlertDispatcherCallback.ConfigDataChanged -= OnConfigChanged;
            mConfigFetcher.Dispose();
        }

        private List<AlarmConfiguration> ReadFromAlarmCache()
        {
            try
            {
                if( File.Exists( cAlarmConfigCacheFile ) )
                {
                    return Serializer.FromJson<List<AlarmConfiguration>>( File.ReadAllText( cAlarmConfigCacheFile ) );
                }
            }
            catch( Exception ex )
            {
                Logger.Log( this, Level.Info, "Unable to read alarm cache file:  {0}", ex );
            }
            // A missing or unreadable cache yields an empty list, so the agent starts with no
            // alarms rather than failing.
            return new List<AlarmConfiguration>();
        }

        private List<string> ReadFromDisabledClassifierCache()
        {
            try
            {
                if( File.Exists( cDisabledClassifiersCacheFile ) )
                {
                    return Serializer.FromXml<List<string>>( File.ReadAllText( cDisabledClassifiersCacheFile ) );
                }
            }
            catch( Exception ex )
            {
                Logger.Log( this, Level.Info, "Unable to read disabled classifiers cache file:  {0}", ex );
            }
            return new List<string>();
        }

        /// <summary>
        /// Runs on the periodic executor; an empty or null alarm list leaves polling running so the
        /// fetch is retried at the next interval.
        /// </summary>
        private void GetConfigFromServer()
        {
            GetConfigurationResponse lConfigData = mAlertDispatcher.GetConfiguration( new GetConfigurationRequest() );
            if( !lConfigData.ConfiguredAlarms.IsNullOrEmpty() )
            {
                // Stopping first makes this full load happen once; later updates arrive only
                // through OnConfigChanged.
                mConfigFetcher.Stop();

                SetAlarmConfig( lConfigData.ConfiguredAlarms );
                // Passes the whole list as changed with null deletions, unlike the delta form used
                // by ChangeAlarmConfig.
                RaiseConfigChanged( this.Alarms, null );

                // A null classifier list from the server keeps the current one.
                SetDisabledClassifiersConfig( lConfigData.DisabledClassifiers ?? mDisabledClassifiers );
                RaiseDisabledClassifiersChanged();

                // Subscribed only after the full load, so pushed deltas are merged onto a complete
                // list.
                mAlertDispatcherCallback.ConfigDataChanged += OnConfigChanged;
            }
        }

        private void WriteToCache( string aCacheFile, string aCacheData )
        {
            try
            {
                // The old file is deleted before writing; any failure is logged and swallowed,
                // leaving the in-memory state as it is.
                if( File.Exists( aCacheFile ) )
                {
                    File.Delete( aCacheFile );
                }
                File.WriteAllText( aCacheFile, aCacheData );
            }
            catch( Exception ex )
            {
                Logger.Log( this, Level.Info, "Error saving {0} cache:  {1}", aCacheFile, ex );
            }
        }

        private void OnConfigChanged( object aSender, AlarmConfigChangedEventArgs aArgs )
        {
            ChangeAlarmConfig( aArgs.ChangedAlarms, aArgs.DeletedAlarms );
            ChangeDisabledClassifiers( aArgs.DisabledClassifiers );
        }

        private void ChangeDisabledClassifiers( List<string> aDisabledClassifiers )
        {
            SetDisabledClassifiersConfig( aDisabledClassifiers );
            RaiseDisabledClassifiersChanged();
        }

        /// <summary>
        /// Replaces the list only when the sets differ. With current {A,B} and new {B,C} the
        /// symmetric difference is {A,C}, so the list is replaced, logged and cached. With equal
        /// sets the difference is empty and nothing is written, though callers still raise the
        /// change event.
        /// </summary>
        private void SetDisabledClassifiersConfig( List<string> aDisabledClassifiers )
        {
            HashSet<string> lChanges = new HashSet<string>( mDisabledClassifiers );
            lChanges.SymmetricExceptWith( aDisabledClassifiers );
            if( !lChanges.IsNullOrEmpty() )
            {
                mDisabledClassifiers = aDisabledClassifiers;
                Logger.Log( this, Level.Debug, "Received disabled classifiers update." );
                LogDisabledClassifiers();
                WriteToCache( cDisabledClassifiersCacheFile, Serializer.ToXml( mDisabledClassifiers ) );
            }
        }

        private void LogDisabledClassifiers()
        {
            Logger.Log( this, Level.Debug, "Current globally disabled classifiers are:  {0}", mDisabledClassifiers.JoinClassifiers() );
        }

        private void RaiseDisabledClassifiersChanged()
        {
            if( DisabledClassifiersChanged != null )
            {
                DisabledClassifiersChanged( mDisabledClassifiers );
            }
        }

        private void SetAlarmConfig( List<AlarmConfiguration> aConfigData )
        {
            Logger.Log( this, Level.Debug, "Received alarm configuration update" );
            mConfiguredAlarms = aConfigData;
            WriteToCache( cAlarmConfigCacheFile, Serializer.ToJson( aConfigData ) );
        }

        private void RaiseConfigChanged( IEnumerable<AlarmConfiguration> aChangedAlarms, IEnumerable<Guid> aDeletedAlarms )
        {
            if( AlarmConfigChanged != null )
            {
                AlarmConfigChanged( aChangedAlarms, aDeletedAlarms );
            }
        }

        /// <summary>
        /// Merges a delta by Id: any alarm that is deleted or changed is removed, then the changed
        /// versions are appended. With current {1,2,3}, changed {2',4} and deleted {3}, the result
        /// is {1,2',4}. The merged list is then cached. The event is raised outside the lock and
        /// carries only the delta.
        /// </summary>
        private void ChangeAlarmConfig( IEnumerable<AlarmConfiguration> aChangedAlarms, IEnumerable<Guid> aDeletedAlarms )
        {
            lock( mAlarmsLock )
            {
                mConfiguredAlarms.RemoveAll( aConfig => aDeletedAlarms.Contains( aConfig.Id ) || aChangedAlarms.Any( aChangedAlarm => aConfig.Id == aChangedAlarm.Id ) );
                mConfiguredAlarms.AddRange( aChangedAlarms );
                SetAlarmConfig( mConfiguredAlarms );
            }
            RaiseConfigChanged( aChangedAlarms, aDeletedAlarms );
        }
    }
}
