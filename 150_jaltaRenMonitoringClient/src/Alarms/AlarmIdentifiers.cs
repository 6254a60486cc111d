/*
 * Holds the fixed Guid identifiers that name each kind of alarm, the category and counter names of
 * performance counters, and two helpers that join those names into slash-delimited counter paths.
 * A Guid here is what a caller passes as alarmId to the post methods of AlarmClient,
 * AsyncAlarmClient and AsyncAlarmShim, so the value, not the field name, travels with an alarm.
 * Renaming a field is local, but changing a literal produces a different alarm identity. The class
 * holds no state and needs no call order.
 */
namespace jaltaRen.Monitoring.Client.Alarms {
    using System;

    /// <summary>
    /// Guid is a struct and cannot be a C# const, so the identifiers are static readonly fields:
    /// they are fixed once the class initializes, and each read hands the caller its own copy of
    /// the value.
    /// </summary>
    public static class AlarmIdentifiers {
        /// <summary>
        /// The Guid constructor requires the 8-4-4-4-12 hexadecimal layout; a malformed literal
        /// throws during static initialization, which leaves every member of this class unusable,
        /// not just that field.
        /// </summary>
        public static readonly Guid VwmMissingAudioFile = new Guid("7B66F0DB-8175-4474-8965-6DFDEF017544");
        public static readonly Guid VwmPortOutOfService = new Guid("645D31C1-44EE-4B76-B6A7-458BC34DC752");
        public static readonly Guid VwmInvalidCallbackDestination = new Guid("F66E60A7-4683-48E7-879B-8804736957D9");
        public static readonly Guid VwmWorkflowFailedToExecute = new Guid("AF2F84A2-64AA-4A80-BDFE-DBBD61A4B00C");
        public static readonly Guid VwmBadAudioFile = new Guid("D3E47B02-6F24-4D1E-976A-59E870DA2F18");
        public static readonly Guid VwmInsufficientOutboundPorts = new Guid("4E651D67-0AC7-44ED-AB6B-1A46ECEF8111");
        /// <summary>
        /// Hex digits parse without regard to case, so this lower-case literal equals the same
        /// digits written in upper case; mixing cases in the list does not affect matching.
        /// </summary>
        public static readonly Guid VwmInsufficientCallbackPorts = new Guid("7b4c921d-843c-4e14-aa59-ebfe91c4d6bf");
        public static readonly Guid VwmPortInDnd = new Guid("B3D4AF3B-A079-41A8-AA76-91397FC9DAFB");
        public static readonly Guid VwmPortNotAnswering = new Guid("0FB834B4-E468-4106-94A0-3A1D35BA7B05");
        public static readonly Guid VwmUpiqPortDeprived = new Guid("996FEA57-DE29-4B01-9526-FDBB7F38040A");
        public static readonly Guid VwmMiaudioError = new Guid("3817B42B-BD44-466C-B17F-B666572C48FF");
        public static readonly Guid VwmCallsForwarded = new Guid("4FC68259-76F6-4160-8AD7-2D3582D6F010");
        public static readonly Guid VwmPortsOverLicensed = new Guid("412FD614-083D-4D78-929C-84FEF6D7025B");
        public static readonly Guid VwmNotLicensedForWebCallbacks = new Guid("FC5DC39E-7DA1-4CB6-8101-CF8C73CF90CF");
        public static readonly Guid VwmInvalidHuntGroupMembers = new Guid("6EC73164-CBFD-4945-8806-8197A8780BB2");
        public static readonly Guid VwmCallbackRequestFailureOnSave = new Guid("e701a64c-aa39-46bd-87f9-7c624990acc7");
        public static readonly Guid VwmNoUpiqPortsProgrammedOnPbx = new Guid("78064c02-275f-4d1b-9729-3b260ad98d06");
        public static readonly Guid VwmNoHPiQPortsProgrammedOnPbx = new Guid("597790b3-9ad4-404f-8521-f282380c6fdb");
        public static readonly Guid VwmHPiQPortDeprived = new Guid("160f24ce-806f-4f3d-8808-d6e1ef31a75e");

        public static readonly Guid SmaConnection = new Guid("EBA4FBDE-BC9E-4BCC-BF24-ACC2AC47F2A4");

        public static readonly Guid ServiceUnavailable = new Guid("375FB7A7-23F8-4F95-907D-B2DE520C3A2A");
        public static readonly Guid Maintenance = new Guid("864F02A3-20D9-4FC2-919E-15F74D9C901A");
        public static readonly Guid QueueControl = new Guid("6CE97D1C-7DE4-4739-8CEE-492BB033A9FE");

        public static readonly Guid ClientVersion = new Guid("48F5BCA9-4FC8-447E-8D9F-BA796CD24BFB");
        public static readonly Guid DataFilingIoProblem = new Guid("E56BE1CB-2D6F-4B85-9E41-2F26EB4C0AA6");
        public static readonly Guid IisProblem = new Guid("FE35A835-CDA5-464C-B6FC-D1F51F0CAAD3");
        public static readonly Guid MsmqProblem = new Guid("AB1A3303-4D89-4846-8860-246EFAEF141B");
        public static readonly Guid SqlProblem = new Guid("9678C86E-9851-4BFA-9582-F929F7B37D63");
        public static readonly Guid LicenseViolation = new Guid("A17B77B2-27F3-4793-9CF9-71799A228843");
        public static readonly Guid BlockedVoiceLogin = new Guid("c57f0f61-7b66-43b6-9f69-086446612922");
        public static readonly Guid BlockedMultimediaLogin = new Guid("ecb2192d-8db6-49be-aacf-0c81031ebf48");
        public static readonly Guid LowDiskSpace = new Guid("C430AFC0-45C4-4B0E-9812-287839F760B2");
        public static readonly Guid InvalidConfiguration = new Guid("5F194043-F415-40F9-A210-9504B188A9BE");

        public static readonly Guid MediaServerOffline = new Guid("4E1B2DA2-C514-4EE0-89D5-59E2578CAED3");
        public static readonly Guid MediaServerDataTimeoutConfiguration = new Guid("F4E8DCD8-4629-4D97-8ED8-E08AACC51325");

        public static readonly Guid PbxToPcTimeDrift = new Guid("6A48C6FD-2FA6-45A4-ABBF-A32EAEBB7AF3");

        public static readonly Guid DataCollection = new Guid("86DA910D-5939-4615-A6D4-C1D1620473B2");
        public static readonly Guid DataLink = new Guid("44628C64-E05F-42E6-806C-BF90A04B672B");


        public static readonly Guid AudioDriverNotFound = new Guid("07195238-5082-44CA-AA15-86AA73F5AED3");
        public static readonly Guid VwmMissingCallflowDevice = new Guid("0204697D-F6FF-4B08-AE38-30F350174CF6");
        public static readonly Guid VwmAbandonCallbackNoANI = new Guid("AD9A10C9-20BE-4288-B864-9EDF6BEC1E0B");
        public static readonly Guid VwmNodeMissing = new Guid("A402C227-2636-4F56-A75D-057AA836E9A3");
        public static readonly Guid ListenerOffline = new Guid("7D83AF37-4112-41CC-981A-49457FDE374F");
        public static readonly Guid ResiliencyInEffect = new Guid("3CAA5DED-6904-4ABC-A237-8C1575624DE6");
        public static readonly Guid SipDiskAlarm = new Guid("A7FA5A37-FE0E-4808-AECE-9CF17FB4D163");

        public static readonly Guid RouterDataStreamOffline = new Guid("F5411D72-AD26-401E-BDC8-4B4655EC8FF0");
        public static readonly Guid RouterDeviceControlOffline = new Guid("B9920696-C3E3-4A8E-A7B1-5D84A56B7FA6");
        public static readonly Guid SipBroadcasterOffline = new Guid("DC409343-0DDB-4777-9593-05377BFC533B");
        public static readonly Guid MiTAILinkDown = new Guid("8f7a9b67-3ab1-4d2c-a947-ea7540920528");
        public static readonly Guid MiTAiInitFailed = new Guid("bf9ea526-cc06-40bc-906f-a64ae7882d24");
        public static readonly Guid MiTAIHotRestartTriggered = new Guid("755b48a7-118e-40b6-9bb1-a30d45ff53d4");
        public static readonly Guid SMDRTimeRollback = new Guid("03195538-5782-4DCA-AC15-8EAA1355A8D3");
        public static readonly Guid ACDTimeDrift = new Guid("FFA95738-4084-4ECA-AE15-81AA33F22E13");
        public static readonly Guid SysIDConfigMismatch = new Guid("14A2CC64-1A0F-4216-8A6C-BF10A04BA72B");
        public static readonly Guid MissingDevices = new Guid("C431A8A0-41A1-4B0E-9A11-28181AF163B2");
        public static readonly Guid HistoricalAgentActivity = new Guid("A1A01BDE-F19E-41CC-6F24-7C417C47F1A4");
        public static readonly Guid OAILinkDown = new Guid("0DFE9B9C-78CA-4079-B2EE-E5B2FC5A7FBC");
        public static readonly Guid FileSynchonrizationFailure = new Guid("79532891-0835-4E29-9A50-C1295882E312");
        public static readonly Guid RouterTransferInvalidDestination = new Guid("932C4355-C85C-4830-8C0A-71FB1ED2A399");

        public static readonly Guid WindowsSearchServiceDown = new Guid("EA1D1BA3-C072-4FBB-9F42-801868E68454");
        public static readonly Guid ElasticsearchServiceDown = new Guid("3af04363-d4f0-46be-ae5a-f87d56630b79");

        public static readonly Guid StorageServiceNotPolling = new Guid("54D94554-6327-43D8-A18C-60174BAC0F1A");

        public static readonly Guid ZenvafenRoutingDbFull = new Guid("660CC763-EE6F-4BE8-8F36-6DC5FCBCEDA6");
        public static readonly Guid ZenvafenRoutingDbNotConnected = new Guid("01a271a8-710d-408c-a4bf-cfd681de4711");

        public static readonly Guid EmailsInFailedFolder = new Guid("9ae82876-4aaa-4645-911b-57bceece2776");
        public static readonly Guid UnableToMoveEmailsToProcesssedFolder = new Guid("f2c1e97d-e8c6-4f1c-a349-9c0f4da4a18d");
        public static readonly Guid MediaServerSyncFailure = new Guid("8380D05A-0240-4BFB-8319-6463A3713F8D");
        // the e-mail connections' log prefix (141), as EmailConnection writes it
        public const string EMAIL = "EMAIL";
        public static readonly Guid OutboxEmailsWithExceededRetries = new Guid("67b360fa-05b9-415c-ae5f-3d516dd2086c");

        public static readonly Guid StoragePathNotAccessibleToStorageService = new Guid("696BD609-7AF4-4044-8BBF-C58D03E40E61");
        public static readonly Guid StoragePathNotAccessibleToMCCWa = new Guid("C4B936EE-EB9F-49FC-807E-4F96AA996AA6");

        public static readonly Guid ConcurrentCallsExceeed = new Guid("EAD417F3-1567-451F-9896-B266BE4FAB8F");

        public static readonly Guid VwmEndpointNotAnswering = new Guid("01458334-F731-431C-9FB8-C275BEDD830F");

        /// <summary>The Lync media provider's front end lacks the UCMA 4.0 runtime.</summary>
        public static readonly Guid UCMA40RuntimeNotInstalled = new Guid("9AC91D0E-EC14-47E7-8673-A34CE939DE5B");

        #region Surgemail Alarms
        /// <summary>
        /// These two sit in their own region but are plain identifiers like the rest; regions only
        /// group the source and do not change the values.
        /// </summary>
        public static readonly Guid CloudlinkClientLoginFailed = new Guid("3851a497-2c70-4dea-bd91-f1b31f08e8cc");
        public static readonly Guid CloudlinkProxyUnavailable = new Guid("24ab75b0-7bd1-461d-a4c0-c2919a04460c");
        #endregion

        #region SMA Alarms
        public static readonly Guid FailedToSaveSmsConfigurationLocally = new Guid("2449609d-7709-4bd8-9e02-8f141b08def6");
        public static readonly Guid SmsConnectionCreation = new Guid("f15958cb-59cb-45be-91ce-2b517d353f32");
        public static readonly Guid InvalidSmsConnectionConfiguration = new Guid("59c01f56-3655-4541-964a-31b0aacb234f");
        public static readonly Guid InvalidSmsServiceConfiguration = new Guid("f22289c2-3ab0-4590-ac57-7798d954fc7c");
        public static readonly Guid SmsConnectionNotPolling = new Guid("ef1150cf-5c6b-4f99-b0bb-611c6abf1116");
        public static readonly Guid UpdateValidationMismatch = new Guid("0E326400-5117-4735-AE40-941EFB836401");
        #endregion

        public static readonly Guid TtsPlaybackError = new Guid("11640041-e53b-4b29-93f3-989aa1a0534e");
        public static readonly Guid MrcpInitializationError = new Guid("25ba0fee-3d17-41ba-b949-bc45c1fc2498");
        public static readonly Guid SpeechRecognitionRequestFailed = new Guid("9C3D5089-3BBE-45C2-AAE9-68DE38A89503");

        public static readonly Guid DoNotDisturb = new Guid("82FF2EA5-A9DB-485E-B779-DA9BC7BDCEF9");
        public static readonly Guid CallControlAllowed = new Guid("6E0F2947-CF77-4C24-957E-A1DE29AB7B3D");
        public static readonly Guid MonitorAllowed = new Guid("ADC37003-84FC-4E6D-A9BA-4FDF856484E0");
        public static readonly Guid MessageWaiting = new Guid("1712E245-6043-4FC4-84DC-69E87ABE1A02");
        public static readonly Guid PublicNetworkAccessViaDpnss = new Guid("5A97D35D-64C9-4452-AD8D-A2534482FED9");
        public static readonly Guid RecordedAnnouncementDevice = new Guid("CE085168-BB06-48A1-BAE7-DD288DD50AF0");
        public static readonly Guid SMDRExternal = new Guid("37DE1E7C-98A8-4BDB-B955-BBDF6A3FEB16");
        public static readonly Guid SMDRInternal = new Guid("F940F386-1C90-450E-ACB9-54608C6165B8");
        public static readonly Guid SuppressSimulatedCallConnectMessageAfterIsdnProgress = new Guid("ADD8DC51-0F63-462A-B2D2-78B6C0673C5A");

        public static readonly Guid ACD2000LastLogOn = new Guid("3287091F-0720-4FFC-895C-DC69CE0BF6E3");
        public static readonly Guid ACDMakeBusyWalkAway = new Guid("5D781C59-317D-4B9D-A50B-E432A5397FCF");
        public static readonly Guid ACDRealTimeEvents = new Guid("E88E07A5-B364-4A3D-B22F-D9B64AC276DD");
        public static readonly Guid ExtendedDigitLength = new Guid("A4E74C51-0B67-4365-B337-DD8BEF8D472A");
        public static readonly Guid McdReportTransfers = new Guid("A21EB6A7-8977-4D66-873C-EA46D7A0DC5F");
        public static readonly Guid NetworkFormat = new Guid("30280508-DD67-44C5-A49C-76AD60336557");
        public static readonly Guid ReportAccountCodes = new Guid("5FA9912A-CE0C-4F08-BAED-0BA1C16F07FA");
        public static readonly Guid ReportIncomingCalls = new Guid("ED6FC079-DE4E-40FC-B01F-BB941021CE64");
        public static readonly Guid ReportInternalCalls = new Guid("52729F81-220D-43C9-9725-A8AF5B74118C");
        public static readonly Guid ReportMeterPulses = new Guid("D0A415AA-15CA-4BC4-B4EC-DCF1529A506E");
        public static readonly Guid ReportOutgoingCalls = new Guid("D7961863-8A40-42B1-A1B8-BBA21229479E");
        public static readonly Guid SMDRMeterUnitPerStation = new Guid("EA19721E-0951-4D71-ACE9-54CE3CFF0028");
        public static readonly Guid SmdrRecordTransfer = new Guid("4DC22DCC-2E05-49A4-9654-42698DD287F9");
        public static readonly Guid SystemIdentification = new Guid("C8E193C0-D097-43D0-A562-A18A15BE5717");
        public static readonly Guid TimeChangeReporting = new Guid("DAA8A0CA-D287-411B-B569-9B87156E0796");
        public static readonly Guid TwentyFourHourTimeReporting = new Guid("FF59B23F-D09C-450F-831F-905CD0E83FBA");

        public static readonly Guid NumberDeliveryReporting = new Guid("46DDE3EF-288D-484C-9B28-F5791BB77C9B");
        public static readonly Guid ExtendedTimeToAnswer = new Guid("0B4860C3-5E44-439E-BD9B-58F1350D6CD5");
        public static readonly Guid StandardizedNetworkOli = new Guid("C4A798AE-CC84-4755-B75A-1E557F3FF3D7");
        public static readonly Guid StandardizedCallIdFormat = new Guid("D3C1DD73-4CF1-4E3C-8E57-5EBD7116DD46");
        public static readonly Guid ReportInternalUnansweredCalls = new Guid("BA72AAC2-65A3-4D51-885F-C538D987D69F");
        public static readonly Guid SmdrExtendedReportingLevel1 = new Guid("8BB45343-104E-49E0-8D33-AE46EF107F23");
        public static readonly Guid SmdrExtendedReportingLevel2 = new Guid("7733A073-0414-4E67-AFAD-B805D1B8ADF6");
        public static readonly Guid ReportAttendantName = new Guid("08570374-ACF3-4327-A1B4-B410B169467A");
        public static readonly Guid AccountCodeReportingForInternalCalls = new Guid("60A93E4A-25B0-4021-8A95-A3417002C4A6");
        public static readonly Guid PathReportingForInternalAcd2Calls = new Guid("D2F569B4-2819-40AE-9607-20191A1EAEDC");

        public static readonly Guid AgentWorktimerShorterThanQueue = new Guid("D5A8E539-3515-411F-9384-5B4F6A53B135");
        public static readonly Guid AgentProgrammedAsExtension = new Guid("A0746ED7-25BD-4BF8-B721-A33CF40139CC");
        public static readonly Guid RealTimeEventsEnabledAgentGroup = new Guid("F9A178D9-E3D0-4702-9079-A3BB8A064964");
        public static readonly Guid RealTimeEventsEnabledVoiceQueue = new Guid("737465CE-8865-4748-B671-4A8196EC2D42");

        public static readonly Guid MediaServerDuplicateSystemIDInCluster = new Guid("76134f07-912b-4656-85ec-d5fd93e0b0ae");
        public static readonly Guid MediaServerInitialSyncNotDone = new Guid("8EDBE0C2-3E4C-4FE2-8A13-6C554E78AF35");

        public static readonly Guid MonitorAgentRingStateNotEnabled = new Guid("C8173941-15C8-4881-8C45-731A9F21083E");
        public static readonly Guid MonitorIgnoreSecondLineNotEnabled = new Guid("EF84FA71-B27D-4B9E-9BE7-21207A7B18B5");
        public static readonly Guid Monitor24HourCallCentre = new Guid("1237388A-B41D-4B76-B701-1F1BE418C030");
        public static readonly Guid MonitorExtensionOutboundCallActivity = new Guid("6BFE00F9-F9CB-4CA9-AF06-E58801290848");
        public static readonly Guid MonitorHotDeskingConfig = new Guid("26974AEC-80E0-4EB3-A0FE-7DEC9F119B2D");

        public static readonly Guid WarningNoCarrierPlanAssociation = new Guid("5A69316E-C32F-4CC2-B499-89F258239222");
        public static readonly Guid UnableToConnectToMassTransit = new Guid("B859BBC4-BF1A-482E-8F83-2C9304665A9F");

        #region ZENVAFEN Infrastructure Monitor service (back-end) Alarms
        /// <summary>
        /// Identifiers raised by the back-end monitor service; like the others, they are matched by
        /// value alone.
        /// </summary>
        public static readonly Guid StartMitaiMonitorFailed = new Guid("715C0149-37EF-4FE0-8E52-6733D36C0DBA");
        public static readonly Guid MessageQueueOfRealTimeClientOverflowed = new Guid("953A977E-C834-41FA-9C76-0C45D2C040C3");
        public static readonly Guid ClientManagmentThreadCrashed = new Guid("BD3A4E4E-90EB-40B5-9580-58D827009D50");
        #endregion

        #region ZENVAFEN Routing back-end Alarms

        /// <summary>
        /// Category name -- ZENVAFEN.Configuration
        /// </summary>
        public const string ZenvafenConfigurationCategory = "ZENVAFEN.Configuration";

        /// <summary>
        /// Category name -- ZENVAFEN VWM General Single Instance
        /// </summary>
        public const string VwmGeneralSingleInstanceCategory = "ZENVAFEN VWM General Single Instance";

        /// <summary>
        /// Counter name -- Out of Service Events Count
        /// </summary>
        public const string VwmPortsOutOfServiceCounter = "Out of Service Events Count";

        /// <summary>
        /// Category name -- ZENVAFEN VWM Messaging
        /// </summary>
        public const string VwmMessagingCategory = "ZENVAFEN VWM Messaging";

        /// <summary>
        /// Counter name -- Processed In the Last Hour Count
        /// </summary>
        public const string VwmCallsProcessedLastHourCounter = "Processed In the Last Hour Count";

        /// <summary>
        /// Counter name -- Average time to answer 
        /// </summary>
        public const string VwmAverageTimeToAnswer = "Average time to answer";

        /// <summary>
        /// Category name -- Routing Elderix Inbound Calls
        /// </summary>
        public const string RoutingElderixInboundCategory = "Routing Elderix Inbound Calls";

        /// <summary>
        /// Counter name Inbound Calls like DN, ACD -- Processed In the Last Hour Count
        /// </summary>
        public const string RoutingElderixInboundCallsProcessedLastHourCounter = "Processed In the Last Hour Count";

        /// <summary>
        /// Counter name Inbound Calls like DN, ACD -- Average time to answer 
        /// </summary>
        public const string RoutingElderixInboundAverageTimeToAnswer = "Average time to answer";
        /// <summary>
        /// Category name -- ZENVAFEN Enterprise Server
        /// </summary>
        public const string ZenvafenEnterpriseServerCategory = "ZENVAFEN Enterprise Server";

        /// <summary>
        /// Counter name for ACD time drift
        /// </summary>
        public const string ACDTimeDriftCounter = "ACDTimeDrift";

        /// <summary>
        /// Category name -- ZENVAFEN Mitai
        /// </summary>
        public const string ZenvafenMitaiCategory = "ZENVAFEN Mitai";

        /// <summary>
        /// Counter name -- Mitai congestion errors that occured in the last hour
        /// </summary>
        public const string ZenvafenMitaiCongestionInTheLastHour = "Mitai congestion errors that occured in the last hour";

        /// <summary>
        /// Category name -- ZENVAFEN Derived Process
        /// </summary>
        public const string ZenvafenDerivedProcess = "ZENVAFEN Derived Process";

        /// <summary>
        /// Counter name -- % Normalized Processor Time
        /// </summary>
        public const string ZenvafenNormalizedProcessorTime = "% Normalized Processor Time";

        /// <summary>
        /// Category name -- ZENVAFEN Disk Space
        /// </summary>
        public const string ZenvafenDiskSpace = "ZENVAFEN Disk Space";

        /// <summary>
        /// Counter name -- ZENVAFEN Installed Drive % Available
        /// </summary>
        public const string ZenvafenDiskSpaceName = "ZENVAFEN Installed Drive % Available";

        /// <summary>
        /// Counter name -- OS Installed Drive % Available
        /// </summary>
        public const string OSDiskSpaceName = "OS Installed Drive % Available";

        /// <summary>
        /// Counter name -- SQL Installed Drive % Available
        /// </summary>
        public const string SQLDiskSpaceName = "SQL Installed Drive % Available";

        /// <summary>
        /// Category name -- ZENVAFEN MCC Fail Count
        /// </summary>
        public const string MccFolderCountCategory = "ZENVAFEN MCC Fail Count";

        /// <summary>
        /// Counter name -- Email or Chat FailedRoute Count
        /// </summary>
        public const string MccFailedRouteStateCounter = "Email or Chat FailedRoute Count";


        #region Helper functions for Alarms' identifier generation

        /// <summary>
        /// create the counter path with category name and counter alone
        /// </summary>
        /// <param name="aCategory">category name</param>
        /// <param name="aCounter">counter name</param>
        public static string CreateCounterPath(string aCategory, string aCounter) {
            // Builds "/category/counter/" with a slash at both ends; for example,
            // ZenvafenDiskSpace and OSDiskSpaceName give "/ZENVAFEN Disk Space/OS Installed Drive
            // % Available/". Names are inserted as they are, so spaces and % survive, a slash
            // inside a name adds a segment, and a null name becomes an empty segment, as in
            // "//counter/". VwmCallsProcessedLastHourCounter and
            // RoutingElderixInboundCallsProcessedLastHourCounter hold the same text, so only the
            // category segment keeps their paths apart.
            return string.Format("/{0}/{1}/", aCategory, aCounter);
        }

        /// <summary>
        /// create the counter path with category, counter and instance names
        /// </summary>
        /// <param name="aCategory">category name</param>
        /// <param name="aCounter">counter name</param>
        /// <param name="aInstance">instance name</param>
        public static string CreateCounterPath(string aCategory, string aCounter, string aInstance) {
            // Appends the instance after the two-part path's trailing slash, so the result keeps
            // the same prefix and also ends in a slash: ("ZENVAFEN Mitai",
            // ZenvafenMitaiCongestionInTheLastHour, "node1") gives "/ZENVAFEN Mitai/Mitai
            // congestion errors that occured in the last hour/node1/". A null or empty instance
            // leaves "//" at the end, which differs from the two-argument path.
            return string.Format("{0}{1}/", CreateCounterPath(aCategory, aCounter), aInstance);
        }
        #endregion
        #endregion
    }
}
