/*
 * Holds the URI strings that the messaging layer uses as message actions, endpoint roles and event
 * names, and builds full event URIs from short names. Most event names follow one pattern:
 * EventUriRoot, then a lowercase name, then EventUriRootExt. QualifyEventName produces that same
 * pattern.
 */
namespace jaltaRen.EnterpriseServices.Communications
{
    /// <summary>
    /// Sealed and holds only constants and one static method, so there is no instance state to
    /// manage.
    /// </summary>
    public sealed class MessagingConsts
    {
        public const string RegisteredUserUri = "http://www.jaltaren.com/es/2005/07/communications//user/";
        public const string RegisteredServiceUri = "http://www.jaltaren.com/es/2005/07/communications//service/";
        /// <summary>
        /// Anonymous role URI. MessagingService skips any endpoint listening at this URI instead of
        /// publishing to it.
        /// </summary>
        public const string AnonymousUserUri = "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/";
        public const string MessagingService = "http://www.jaltaren.com/es/2005/07/communications//service/MessagingService";
        /// <summary>
        /// Action URIs passed to Publisher.Publish to mark what kind of message is being delivered.
        /// In MessagingService, EventAction is used for every event fan-out and PingAction for
        /// reachability checks.
        /// </summary>
        public const string MessageAction = "http://www.jaltaren.com/es/2005/07/communications/MessageAction";
        public const string PingAction = "http://www.jaltaren.com/es/2005/07/communications/PingAction";
        public const string EventAction = "http://www.jaltaren.com/es/2005/07/communications/EventAction";
        public const string SubscriptionEndAction = "http://www.jaltaren.com/es/2005/07/communications/SubscriptionEndAction";
        public const string GetRTServerStatusAction = "http://www.jaltaren.com/es/2005/07/communications/GetMediaServerStatusAction";
        public const string RealTimeAlarmUpdate = "http://www.jaltaren.com/es/2005/07/communications/RealTimeAlarmUpdate";

        /// <summary>
        /// Prefix and suffix that QualifyEventName wraps around a short event name.
        /// </summary>
        public const string EventUriRoot = "http://www.jaltaren.com/events/";
        public const string EventUriRootExt = ".evt";
        public const string RestoreStartedEvent = "http://www.jaltaren.com/events/restorestarted.evt";
        public const string RestoreCompleteEvent = "http://www.jaltaren.com/events/restorecomplete.evt";
        public const string BackupStartedEvent = "http://www.jaltaren.com/events/backupstarted.evt";
        public const string BackupCompleteEvent = "http://www.jaltaren.com/events/backupcomplete.evt";
        public const string ConfigurationDataChangedEvent = "http://www.jaltaren.com/events/configurationdatachanged.evt";
        public const string SummarizeStartedEvent = "http://www.jaltaren.com/events/summarizestarted.evt";
        public const string SummarizeCompleteEvent = "http://www.jaltaren.com/events/summarizecomplete.evt";
        public const string ServerAddressChangedEvent = "http://www.jaltaren.com/events/serveraddresschanged.evt";
        public const string RestartProcessEvent = "http://www.jaltaren.com/events/restartprocess.evt";
        public const string MitaiSyncAllDevicesEvent = "http://www.jaltaren.com/events/mitaisyncalldevices.evt";
        //Event to update client about status changes
        public const string UserStatusChanged = "http://www.jaltaren.com/events/userstatuschanged.evt";
        //User login event
        public const string UserLoggedIn = "http://www.jaltaren.com/events/userloggedin.evt";
        //User logout event
        public const string UserLoggedOut = "http://www.jaltaren.com/events/userloggedout.evt";
        //WallBoard network command events
        public const string WallboardNetworkCommand = "http://www.jaltaren.com/events/wallboardnetworkcommand.evt";

        public const string ForecastDataChanged = "http://www.jaltaren.com/events/forecastdatachanged.evt";
        public const string MaintenanceEvent = "http://www.jaltaren.com/events/maintenanceevent.evt";
        public const string AlarmEvent = "http://www.jaltaren.com/events/alarmevent.evt";
        public const string CCSDataChanged = "http://www.jaltaren.com/events/ccsdatachanged.evt";

        //Virtual Agent Statistic Input Data Engine
        public const string VADataJobStatusChanged = "http://www.jaltaren.com/events/vadatajobstatuschanged";

        /// <summary>
        /// A newer EntityDataChanged event in FireEvent merges the running event's change list into
        /// its own before canceling it, instead of just canceling it.
        /// </summary>
        public const string EntityDataChangedEvent = "http://www.jaltaren.com/events/entitydatachanged.evt";

        public static string QualifyEventName(string aEventName)
        {
            // The name is neither lowercased nor checked. "backupstarted" gives EventUriRoot +
            // "backupstarted" + ".evt", which equals BackupStartedEvent, while "BackupStarted"
            // keeps its capitals. MessagingService lowercases event names before looking up
            // subscribers. A null name is formatted as empty.
            return string.Format("{0}{1}{2}", EventUriRoot, aEventName, EventUriRootExt);
        }
    }
}
