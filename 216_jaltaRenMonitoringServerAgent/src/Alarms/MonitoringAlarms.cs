/*
 * Holds alarm values in memory and talks to the remote alarm dispatcher. ExternalDataStore is a
 * static, lock-guarded map from alarm id and classifier to a value, metadata and timestamp.
 * ExternalDataStoreShim writes boolean check results into it, ExternalDataSource reads them back,
 * and ClearExpiredAlarms resets stale nonzero values. AlertDispatcherClient is a duplex WCF proxy:
 * outgoing calls go through InvokeServer, which turns failures into error responses or null. Its
 * nested Callback answers the dispatcher's status requests and relays config-change and
 * clear-alarm notifications as events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using jaltaRen.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.Alarms.Alerts;
using jaltaRen.Monitoring.Client.Alarms.Configuration;
using jaltaRen.Monitoring.ServerAgent.Properties;
using jaltaRen.Monitoring.ServerAgent.ServiceMonitoring;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    public class ExternalDataStoreShim : IExternalDataStore
    {
        public void SetValue(Guid id, string classifier, bool value)
        {
            // True is stored as 1 and false as 0, with empty metadata and the current local time,
            // which ClearExpiredAlarms later ages.
            ExternalDataStore.SetValue(id, classifier, new Triple<double, string, DateTime>(value ? 1 : 0, string.Empty, System.DateTime.Now));
        }
    }
    internal static class ExternalDataStore
    {
        /// <summary>
        /// Every member below locks this map, so callers on different threads never see it
        /// mid-update.
        /// </summary>
        private static readonly AlarmClassifierMap<Triple<double, string, DateTime>> cClassifierMap = new AlarmClassifierMap<Triple<double, string, DateTime>>();

        /// <summary>
        /// Called like a single function rather than a handler list. With none attached the Guid
        /// text is logged, and with several only the last handler's result is used.
        /// </summary>
        public static event Func<Guid, string> RawAlarmNameLookup;


        public static Triple<double, string, DateTime> GetValue(Guid aAlarmId, string aClassifier)
        {
            lock (cClassifierMap)
            {
                return cClassifierMap.GetValue(aAlarmId, aClassifier);
            }
        }

        public static void SetValue(Guid aId, string aClassifier, Triple<double, string, DateTime> aValue)
        {
            lock (cClassifierMap)
            {
                cClassifierMap.SetValue(aId, aClassifier, aValue);
            }
        }

        public static IEnumerable<string> GetKnownClassifiers(Guid aAlarmId)
        {
            lock (cClassifierMap)
            {
                return cClassifierMap.GetClassifiersFor(aAlarmId);
            }
        }

        public static void ClearValues(IEnumerable<Guid> aAlarmIds)
        {
            lock (cClassifierMap)
            {
                // Removes each listed alarm id together with all its classifiers in one locked
                // pass.
                aAlarmIds.ForEach(cClassifierMap.Remove);
            }
        }


        public static void Clear()
        {
            lock (cClassifierMap)
            {
                cClassifierMap.Clear();
            }
        }


        /// <summary>
        /// Worked example: with an AlarmTimeout of 10 minutes, a value of 1 stamped at 10:00 is
        /// reset by any call after 10:10, while a value of 0 is left alone however old.
        /// </summary>
        public static void ClearExpiredAlarms()
        {
            lock (cClassifierMap)
            {
                // Pairs of classifier and alarm id. Two alarm ids may share an expired classifier
                // in one pass, so each pair is kept separately.
                List<KeyValuePair<string, Guid>> expired = new List<KeyValuePair<string, Guid>>();

                // Candidates are gathered during the scan and written only afterwards, so the map
                // is not modified while being enumerated.
                cClassifierMap.GetAlarmIDs().ForEach(id =>
                                                     cClassifierMap.GetClassifiersFor(id).ForEach(c =>
                                                                                                  {
                                                                                                      if (cClassifierMap.GetValue(id, c).Item3 < System.DateTime.Now.Subtract(Properties.Settings.Default.AlarmTimeout) && cClassifierMap.GetValue(id, c).Item1 != 0)
                                                                                                          expired.Add(new KeyValuePair<string, Guid>(c, id));
                                                                                                  }));

                expired.ForEach(e =>
                                {
                                    var previousValue = cClassifierMap.GetValue(e.Value, e.Key);
                                    // Keeps the metadata, sets the value to 0 and the timestamp to
                                    // DateTime.MaxValue, so the entry cannot expire again until a
                                    // fresh SetValue stamps it.
                                    var updatedValue = new Triple<double, string, DateTime>(0, previousValue.Item2, System.DateTime.MaxValue);
                                    cClassifierMap.SetValue(e.Value, e.Key, updatedValue);
                                    string alarmName = RawAlarmNameLookup == null ? e.Value.ToString() : RawAlarmNameLookup(e.Value);

                                    // Logged at Exception level once per expired pair.
                                    Logger.Log(Level.Exception,
                                               string.Format(
                                                   "SMA0003: The following alarm ({0} - {1}) has expired and will be cleared.  If the alarm should still be persisted, it will be triggered again on the next alarm cycle.",
                                                   alarmName,
                                                   e.Key));
                                });
            }
        }
    }
    /// <summary>
    /// Carries one alarm id; the parameterless form uses Guid.Empty.
    /// </summary>
    public class RawAlarmStatusEventArgs
    {
        public Guid Id
        {
            get; set;
        }

        public RawAlarmStatusEventArgs() : this(default(Guid)) { }

        public RawAlarmStatusEventArgs(Guid aId)
        {
            Id = aId;
        }
    }
    /// <summary>
    /// Multiple concurrency with no synchronization context lets WCF run callbacks in parallel on
    /// its own threads, so handlers and the status fetcher must cope with concurrent calls.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple,
        UseSynchronizationContext = false)]
    public class AlertDispatcherClient : ClusterdDuplexServiceProxyBase<IAlertDispatcher, AlertDispatcherClient.Callback>,
        IAlertDispatcher, IClusteredService
    {
        public class Callback : IAlertDispatcherCallback
        {
            /// <summary>
            /// Supplies the statuses the dispatcher asks for. Any exception it throws is logged and
            /// returned as the response's Error rather than faulting the callback.
            /// </summary>
            private readonly Func<GetCurrentAlarmStatusesRequest, GetCurrentAlarmStatusesResponse> mStatusFetcher;

            public Callback(Func<GetCurrentAlarmStatusesRequest, GetCurrentAlarmStatusesResponse> aStatusFetcher)
            {
                mStatusFetcher = aStatusFetcher;
            }

            public event EventHandler<AlarmConfigChangedEventArgs> ConfigDataChanged;
            public event Action<List<Guid>> ClearAlarms;

            public void RaiseConfigChanged(AlarmConfigChangedEventArgs aChangedData)
            {
                ConfigDataChanged.Fire(this, aChangedData);
            }

            public GetCurrentAlarmStatusesResponse GetCurrentAlarmStatuses(
                GetCurrentAlarmStatusesRequest aRequest)
            {
                try
                {
                    return mStatusFetcher(aRequest);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Warning, "Error getting current statuses:  {0}", ex);
                    return new GetCurrentAlarmStatusesResponse {Error = new FaultException(ex.ToString())};
                }
            }

            public void IsOnline()
            {
            }

            /// <summary>
            /// With no subscriber the ids are only logged.
            /// </summary>
            public void RaiseClearAlarms(System.Collections.Generic.List<System.Guid> aAlarmIds)
            {
                Logger.Log(this, Level.Debug, "Received clear alarms for {0}", string.Join(",", aAlarmIds));
                if (ClearAlarms != null)
                    ClearAlarms(aAlarmIds);
            }
        }

        /// <summary>
        /// Connects to the alarm dispatcher (net.tcp port 8001) at the enterprise address; the
        /// callback's configuration changes are raised as this client's, and a fault of the
        /// channel as Disconnected.
        /// </summary>
        public AlertDispatcherClient(string aAddress, Callback aCallback)
            : base(aCallback, new[] { ConnectionUtil.CreateAlarmDispatcherConnectionUri<IAlertDispatcher>(aAddress) })
        {
            aCallback.ConfigDataChanged += OnCallbackObjectConfigDataChanged;
            Faulted += OnDisconnected;
        }

        public event EventHandler<AlarmConfigChangedEventArgs> ConfigDataChanged;

        public event EventHandler<EventArgs> Disconnected;

        public PostAlarmStatusesResponse PostAlarmStatuses(PostAlarmStatusesRequest aRequest)
        {
            return InvokeServer<PostAlarmStatusesRequest, PostAlarmStatusesResponse>("PostAlarmStatuses",
                                                                                     aRequest);
        }

        public GetConfigurationResponse GetConfiguration(GetConfigurationRequest aRequest)
        {
            return InvokeServer<GetConfigurationRequest, GetConfigurationResponse>("GetConfiguration", aRequest);
        }

        public System.ServiceModel.Syndication.SyndicationFeedFormatter GetActiveAlarms()
        {
            return InvokeServer<System.ServiceModel.Syndication.SyndicationFeedFormatter>("GetActiveAlarms", null);
        }

        private void OnDisconnected(object aSender, EventArgs aArgs)
        {
            Disconnected.Fire(this, aArgs);
        }

        /// <summary>
        /// Passes the callback through as sender rather than this client.
        /// </summary>
        private void OnCallbackObjectConfigDataChanged(object aSender, AlarmConfigChangedEventArgs aArgs)
        {
            if (ConfigDataChanged != null)
            {
                ConfigDataChanged(aSender, aArgs);
            }
        }

        /// <summary>
        /// For typed requests, a failure yields a fresh R whose Error holds the exception text, so
        /// callers check Error instead of catching. R needs a public parameterless constructor for
        /// Activator.
        /// </summary>
        private R InvokeServer<T, R>(string aMethodName, T aRequest) where R : Response, new()
        {
            return InvokeServer<R>(aMethodName, aRequest, aException =>
                                                          {
                                                              R response = Activator.CreateInstance<R>();
                                                              response.Error = new FaultException(aException.ToString());
                                                              return response;
                                                          }
                                  );
        }

        /// <summary>
        /// Without a typed response a failure returns null, so GetActiveAlarms can return null.
        /// </summary>
        private T InvokeServer<T>(string aMethodName, object aRequest) where T : class
        {
            return InvokeServer(aMethodName, aRequest, aException => default(T));
        }

        private T InvokeServer<T>(string aMethodName, object aRequest, Func<Exception, T> aErrorResponseCreator) where T : class
        {
            try
            {
                return Invoke<T>(aMethodName, aRequest);
            }
            catch (MaximumFailOverAttemptException ex)
            {
                ZenvafenSystemMessage message = new ZenvafenSystemMessage("MAD0001", "Unable to connect to the maintenance alarm dispatcher",
                                                       "This error means that an attempt to connect the maintenance alarm dispatcher failed.  This probably means the dispatcher is not running.  If the dispatcher is running and the error persists, no alarm updates will be processed from the agent in error.",
                                                       Level.Warning, 3, TimeSpan.FromHours(1.0));

                // Failover exhaustion is logged only while IsSuspended is false, whereas other
                // exceptions below are logged on every failure.
                if (!message.IsSuspended)
                    Logger.Log(this, Level.Warning, "Unable to connect to the alarm dispatcher:  {0}{1}Reason:  {2}", message, Environment.NewLine, ex);


                return aErrorResponseCreator(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warning, "InvokeServer - Error handling client request: {0}", ex);
                return aErrorResponseCreator(ex);
            }
        }

        /// <summary>
        /// Unlike the other calls this bypasses InvokeServer, so connection errors reach the
        /// caller.
        /// </summary>
        public void IsOnline()
        {
            Invoke("IsOnline");
        }
    }
}
