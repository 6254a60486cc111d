/*
 * Holds the path-style keys under which call-center settings are named. The first segment groups
 * them: general info, server, advanced queries, ANI/DNIS open choices, new lead, call log, dialing
 * and E.164 options.
 */
namespace ObveRa
{
    class SalesforceConstants
    {
        /// <summary>
        /// The class declares only constants, so an instance holds no state and members are reached
        /// through the class name.
        /// </summary>
        public SalesforceConstants() { }

		/// <summary>
		/// The leading slash and each segment are part of the key text, so editing any character
		/// changes the key.
		/// </summary>
		public const string KeyCallCenterDescription = "/reqGeneralInfo/reqDescription";
		public const string KeyCallCenterVersion = "/reqGeneralInfo/reqVersion";
		public const string KeyServerInfoIP = "/ServerInfo/IP";
		public const string KeyServerInfoSSL = "/ServerInfo/SSL";
        public const string KeyAdvQueriesCollectedDigits = "/AdvQueries/CollectedDigits";
        public const string KeyAdvQueriesSearchCasesByANI = "/AdvQueries/SearchCasesByANI";
        /// <summary>
        /// The /ANIDNISFound and /ANIDNISAdvQ groups each hold two open-records choices, one per
        /// result set.
        /// </summary>
        public const string KeyANIDNISFoundOpenANI = "/ANIDNISFound/OpenANI";
        public const string KeyANIDNISFoundOpenDNIS = "/ANIDNISFound/OpenDNIS";
        public const string KeyANIDNISAdvQOpenANIDNIS = "/ANIDNISAdvQ/OpenANIDNIS";
        public const string KeyANIDNISAdvQOpenAdvQ = "/ANIDNISAdvQ/OpenAdvQ";
        public const string KeyNewLeadEnableNewLeadButton = "/NewLead/EnableNewLeadButton";
        public const string KeyNewLeadNewLeadDNIS = "/NewLead/NewLeadDNIS";
        public const string KeyCallLogOptionsSaveExtraInformationToCallLog = "/callLogOptions/saveExtraInformationToCallLog";
        public const string KeyCallLogOptionsLogAllOutboundCalls = "/callLogOptions/logAllOutboundCalls";
        public const string KeyDialingOptionsLocalAreaCodes = "/reqDialingOptions/reqLocalAreaCodes";
        /// <summary>
        /// The four E.164 keys name the search switch, the local country code and the long-distance
        /// and international dialing prefixes.
        /// </summary>
        public const string KeyE164SearchEnabled = "/E164Support/E164SearchEnabled";
        public const string KeyE164LocalCountryCode = "/E164Support/E164LocalCountryCode";
        public const string KeyE164LongDistanceCallPrefix = "/E164Support/E164LongDistanceCallPrefix";
		public const string KeyE164InternationalCallPrefix = "/E164Support/E164InternationalCallPrefix";
	}
}
