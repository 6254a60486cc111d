/*
 * MessagingConsts.cs
 * 
 * Store general values such as the SOAP Action names and
 * the URIs we use to help route the messages.
 *
 * NOTE: Keep this in sync with clients, in particular the namespace must match exactly
 */
namespace jaltaRen.Configuration.EnterpriseServices.Communications {

    /// <summary>
    /// Summary description for MessagingConsts.
    /// </summary>
    public sealed class MessagingConsts {
        // The URI used as Address header for registered users/remote services
        public const string RegisteredUserUri = 
            "http://www.jaltaren.com/es/2005/07/communications//user/";
        /// <summary>
        /// Addresses and actions are compared as exact text on both ends, so any change here has to
        /// be made identically in clients.
        /// </summary>
        public const string RegisteredServiceUri = 
            "http://www.jaltaren.com/es/2005/07/communications//service/";

        // The URI registered users use as the ReplyTo and FaultTo addresses
        public const string AnonymousUserUri = 
            "http://schemas.xmlsoap.org/ws/2004/03/addressing/role/anonymous/";

        // The identifier for the messaging service so it can be referred in messages
        public const string MessagingService = 
            "http://www.jaltaren.com/es/2005/07/communications//service/MessagingService";

        // Define the Action strings for the messages
        public const string MessageAction = 
            "http://www.jaltaren.com/es/2005/07/communications/MessageAction";
        public const string PingAction = 
            "http://www.jaltaren.com/es/2005/07/communications/PingAction";
        public const string EventAction = 
            "http://www.jaltaren.com/es/2005/07/communications/EventAction";
        public const string SubscriptionEndAction =
            "http://www.jaltaren.com/es/2005/07/communications/SubscriptionEndAction";
        /// <summary>
        /// The value sent on the wire is the string itself, which differs from the constant's name.
        /// </summary>
        public const string GetRTServerStatusAction = 
            "http://www.jaltaren.com/es/2005/07/communications/GetMediaServerStatusAction";
		public const string RealTimeAlarmUpdate = 
			"http://www.jaltaren.com/es/2005/07/communications/RealTimeAlarmUpdate";

		// Uri root for prares communication events
		public const string EventUriRoot = "http://www.jaltaren.com/events/";
		public const string EventUriRootExt = ".evt";
		public static string QualifyEventName( string aEventName) {
			return EventUriRoot + aEventName + EventUriRootExt;
		}

		// Uri/Action for communication events
		public const string RestoreStartedEvent = 
			"http://www.jaltaren.com/events/restorestarted.evt";
		public const string RestoreCompleteEvent = 
			"http://www.jaltaren.com/events/restorecomplete.evt";
		public const string BackupStartedEvent = 
			"http://www.jaltaren.com/events/backupstarted.evt";
		public const string BackupCompleteEvent = 
			"http://www.jaltaren.com/events/backupcomplete.evt";
		public const string ConfigurationDataChangedEvent = 
			"http://www.jaltaren.com/events/configurationdatachanged.evt";
		public const string SummarizeStartedEvent = 
			"http://www.jaltaren.com/events/summarizestarted.evt";
		public const string SummarizeCompleteEvent = 
			"http://www.jaltaren.com/events/summarizecomplete.evt";
		public const string ServerAddressChangedEvent = 
			"http://www.jaltaren.com/events/serveraddresschanged.evt";
		public const string RestartProcessEvent = 
			"http://www.jaltaren.com/events/restartprocess.evt";
		public const string MitaiSyncAllDevicesEvent = 
			"http://www.jaltaren.com/events/mitaisyncalldevices.evt";
		
		public const string UserStatusChanged = 
			"http://www.jaltaren.com/events/userstatuschanged.evt";
		public const string UserLoggedIn = 
			"http://www.jaltaren.com/events/userloggedin.evt";
		public const string UserLoggedOut = 
			"http://www.jaltaren.com/events/userloggedout.evt";
		public const string WallboardNetworkCommand = 
			"http://www.jaltaren.com/events/wallboardnetworkcommand.evt";
        public const string ForecastDataChanged = 
            "http://www.jaltaren.com/events/forecastdatachanged.evt";
        public const string MaintenanceEvent =
            "http://www.jaltaren.com/events/maintenanceevent.evt";
        public const string AlarmEvent =
            "http://www.jaltaren.com/events/alarmevent.evt";
        public const string CCSDataChanged =
            "http://www.jaltaren.com/events/ccsdatachanged.evt";
		public const string VADataJobStatusChanged = 
			"http://www.jaltaren.com/events/vadatajobstatuschanged";
		public const string EntityDataChangedEvent = 
			"http://www.jaltaren.com/events/entitydatachanged.evt";
		public const string LicenseChangedEvent = 
			"http://www.jaltaren.com/events/licensechanged.evt";
    }
}
