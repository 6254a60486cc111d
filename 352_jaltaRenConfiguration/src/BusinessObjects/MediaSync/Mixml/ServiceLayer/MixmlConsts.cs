/*
 * Collects, as const strings, the names of data tables and of their columns, grouped into nested
 * static classes: Tables for table names and one Fields class for each group of columns. The
 * helpers here check these strings against System.Data column collections, so each value counts
 * only as an exact string, including case and spacing. Three helpers hold the only logic:
 * GetTableNames lists the table names by reflection, while NameFrom and GetUnavailableColumnName
 * pick one of several candidate column names by looking at which columns a DataTable actually has.
 */
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer
{
  /// <summary>
  /// Every field below is const, so its value is copied into each calling assembly at compile time;
  /// a changed string reaches other assemblies only when they are rebuilt.
  /// </summary>
  public static class MixmlConsts
  {
    /// <summary>
    /// Every field must stay a public const string. GetTableNames reads all public fields of this
    /// class by reflection and calls GetRawConstantValue on each, which throws
    /// InvalidOperationException for a field that is not a constant, while a private or internal
    /// constant would be left out of the list without notice.
    /// </summary>
    public static class Tables
    {
      public const string TelDir = "SX2K_CORP_DIR";
      public const string Agent = "SX2K_ACD2_AGENT_ID";
      public const string AgentGroupMembers = "CUS_AGENT_GROUP_MEMBERS";
      public const string AgentGroup = "CUS_AGENT_GROUP_INFO";
      public const string QueueInfo = "SX2K_ACD2_PATH_INFO";
      public const string QueueData = "SX2K_ACD2_PATH_DATA";
      public const string RemoteDirectory = "SX2K_REMOTE_DN";
      public const string ClassOfService = "SX2K_COS";
      public const string ClassOfRestriction = "SX2K_COR";
      public const string SystemOptions = "CUS_SYSTEM_OPTIONS";
      public const string LicenseOptionSelection = "CUS_LICENSE_AND_OPTIONS_SELECT";
      public const string UserConfiguration = "CUS_USER_CONFIG";
      public const string MultiLineSet = "CUS_SX2K_IP_MULTILINE";
      public const string SmdrOptions = "SX2K_SMDR_OPTION_ASSIGNMENT";
      public const string NetworkElement = "SUPER_CUS_NETWORK_ELEMENT";
      public const string ExtensionData = "SX2K_EXT_DATA";
      public const string TrunkAns = "SX2K_TRUNK_ANS";
      public const string AnalogTrunk = "CUS_SX2K_ANALOG_TRUNK_ASSIGN";
      public const string DigitalTrunk = "CUS_SX2K_DIGITAL_TRUNK_ASSIGN";
      public const string XnetTrunkGroup = "SX2K_XNET_TRUNK_GROUP";
      public const string XnetTrunkProfile = "SX2K_XNET_TRUNK_PROFILE";
      public const string TrunkHuntInfo = "SX2K_TRUNK_HUNT_INFO";
      public const string TrunkHuntData = "SX2K_TRUNK_HUNT_DATA";
      public const string ClusterElement = "SX2K_CLUSTER_ELEMENT";
      public const string FeatureAccessCode = "SX2K_FAC";
      public const string MiscellaneousEquipment = "CUS_SX2K_MISC_EQUIP";
      public const string DimensionSelection = "SX2K_DIMENSION_SELECTION";
      public const string GdmUserConfiguration = "CUS_GDM_USER_CONFIGURATION";
      /// <summary>
      /// GdmTelDir, GdmQueueInfo and GdmQueueData differ from TelDir, QueueInfo and QueueData only
      /// in their leading prefix, so the constant chosen decides which of two similar table names
      /// is used.
      /// </summary>
      public const string GdmTelDir = "CUS_SX2K_CORP_DIR";
      public const string GdmAgent = "CUS_AGENT_ID";
      public const string GdmQueueInfo = "CUS_ACD2_PATH_INFO";
      public const string GdmQueueData = "CUS_ACD2_PATH_DATA";
      public const string SharedFormsConfig = "CUS_LCI_CONFIG";
      public const string ConfigurationSelect = "SX2K_CONFIGURATION_SELECT";
      public const string SystemDateTime = "CUS_SYS_DATE_TIME";
      public const string SingleLineSet = "CUS_SX2K_IP_SINGLELINE";
      public const string WirelessSet = "CUS_SYS_WIRELESS_PHONE";
      public const string AnalogSet = "CUS_SX2K_ANALOG_SET";
      public const string DialableServiceData = "SX2K_DN_SERVICE_DATA";
      public const string GdmHostedSystemService = "ML_GDM_HOSTED_SYSTEM_SERVICE";
      public const string GdmHostedSystemServiceType = "ML_GDM_HOSTED_SYSTEM_SERVICE_TYPE";
      public const string GdmHostedUserService = "ML_GDM_HOSTED_USER_SERVICE";
      public const string GdmHostedUserServiceType = "ML_GDM_HOSTED_USER_SERVICE_TYPE";
      public const string HuntGroupInfo = "CUS_HUNT_GROUP_INFO";
      public const string HuntGroupMembers = "CUS_HUNT_GROUP_DATA";
      /// <summary>
      /// GetTableNames drops this name by comparing values, so any other constant set to the same
      /// string would be dropped along with it.
      /// </summary>
      public const string MultilineSetKeys = "CUS_WEBSET_MULTIKEY";
      public const string LocalOnlyDialables = "ML_LOCAL_DN_LIST";
      public const string RingGroup = "CUS_RING_GROUP_INFO";
      public const string RingGroupMembers = "CUS_RING_GROUP_DATA";

      /// <summary>
      /// Builds the list fresh on each call. Each public field's constant value is turned into a
      /// string, MultilineSetKeys is filtered out, and the rest are sorted with the default string
      /// comparer, which is culture-sensitive. The result is then copied into a List so it is not
      /// re-evaluated lazily. With the 49 names above this yields 48, with the CUS_ names first,
      /// then ML_, SUPER_CUS_ and the SX2K_ names last.
      /// </summary>
      public static IEnumerable<string> GetTableNames()
      {
        return typeof(Tables).GetFields().Select(fieldInfo => fieldInfo.GetRawConstantValue().ToString())
          .Where(aTableName => aTableName != MultilineSetKeys).OrderBy(aTableName => aTableName).ToList();
      }
    }

    public static class UserConfigFields
    {
      public const string Number = "Number";
      public const string Name = "Name";
      public const string DirectoryName = "Directory Name";
      public const string LastName = "Last Name";
      public const string FirstName = "First Name";
      /// <summary>
      /// These six class of service and restriction values write 'Class Of' with a capital O, while
      /// ExtensionDataFields has constants with the same six names that write 'Class of'; the
      /// strings are not equal, so each class's constant fits only its own columns.
      /// </summary>
      public const string ClassOfServiceDay = "Class Of Service - Day";
      public const string ClassOfServiceNight1 = "Class Of Service - Night1";
      public const string ClassOfServiceNight2 = "Class Of Service - Night2";
      public const string ClassOfRestrictionDay = "Class Of Restriction - Day";
      public const string ClassOfRestrictionNight1 = "Class Of Restriction - Night1";
      public const string ClassOfRestrictionNight2 = "Class Of Restriction - Night2";
      public const string PersonalSpeedcallAllocation = "Personal Speedcall Allocation";
      public const string UserProfileLanguage = "User Profile Language";
      public const string VoiceMail = "Voice Mail";
      public const string VoiceMailLicsensesAvailable = "Voice Mail Licenses Available";
      public const string UserType = "User Type";
      public const string ServiceType = "Service Type";
      /// <summary>
      /// 'Device Type' here has a capital T, unlike the 'Device type' of MultilineSetFields,
      /// SingleLineSetFields and WirelessSetFields.
      /// </summary>
      public const string DeviceType = "Device Type";
      public const string Pkm = "PKM";
      public const string AcdEnabled = "ACD Enabled";
      public const string LineType = "Line Type";
      public const string InterconnectNumber = "Interconnect Number";
      public const string Language = "Language";
      public const string NonBusyExtension = "Non-Busy Ext.";
      public const string TenantNumber = "Tenant Number";
      public const string SipDeviceCapabilities = "SIP Device Capabilities";
      public const string HtmlGuiApplication = "HTML GUI Application";
      /// <summary>
      /// Despite the Id suffix, the values are 'Home Element' and 'Secondary Element', the same
      /// strings as the HomeElement and SecondaryElement constants of the agent group, hunt group
      /// and ring group classes.
      /// </summary>
      public const string HomeElementId = "Home Element";
      public const string SecondaryElementId = "Secondary Element";
      public const string LockDefaultConfiguration = "Lock Default Configuration";
      public const string MaxCallHistoryRecords = "Max Call History Records";
      public const string ExternalHotDeskDialingPrefix = "Hot Desk User External Dialing Prefix";
      public const string ExternalHotDeskNumber = "Hot Desk User External Number";
      public const string ExternalHotDeskLicense = "External Hot Desk User License";
      public const string ServiceLevel = "Service Level";
      public const string HotDeskingUser = "Hot Desking User";
      public const string UserHotDeskDevicePreference = "User Preference for Hot Desk Device";
      public const string CallCoverageServiceNumber = "Call Coverage Service Number";
      public const string UserPin = "User PIN";

      /// <summary>
      /// Picks the name column from the schema of the row's table, not from the row's values. It
      /// returns 'Name' when aRow.Table has such a column and otherwise 'Directory Name', which is
      /// returned without checking that it exists. Example: a table with columns 'Number' and
      /// 'Directory Name' gives 'Directory Name', and a table with neither also gives 'Directory
      /// Name'. A null row throws NullReferenceException.
      /// </summary>
      public static string NameFrom(System.Data.DataRow aRow)
      {
        return !aRow.Table.Columns.Contains(Name) ? DirectoryName : Name;
      }
    }

    public static class SystemOptionsFields
    {
      /// <summary>
      /// The first of three alternative column names for this setting; GetUnavailableColumnName
      /// below picks whichever one a given table has.
      /// </summary>
      public const string AcdMakeLastAgentUnavailableOnNoAnswer = "ACD Make Last Agent Unavailable on No Answer";
      public const string AcdRealTimeEventsFeatureLevel = "ACD Real Time Events Feature Level";
      public const string AcdMakeBusyWalkAwayCodes = "ACD Make Busy Walk Away Codes";
      public const string SetRegistrationSecurity = "Set Registration Security";
      public const string VoiceEncryptionEnabled = "Voice Encryption Enabled";
      public const string SetRegistrationAccessCode = "Set Registration Access Code";
      public const string SetReplacementAccessCode = "Set Replacement Access Code";

      /// <summary>
      /// Tries three column names in a fixed order and returns the first one the table has: first
      /// the AcdMakeLastAgentUnavailableOnNoAnswer constant, then 'ACD - Auto Logout Last Agent On
      /// No Answer'. If neither is present, 'ACD 2000-Auto Logout Last Agent On No Answer' is
      /// returned without a check. Example: a table holding only the second name gets that name.
      /// The last two names are inline literals, so a search for constants won't find them.
      /// </summary>
      public static string GetUnavailableColumnName(System.Data.DataTable systemOptionsTable)
      {
        if (systemOptionsTable.Columns.Contains(AcdMakeLastAgentUnavailableOnNoAnswer))
          return AcdMakeLastAgentUnavailableOnNoAnswer;
        return systemOptionsTable.Columns.Contains("ACD - Auto Logout Last Agent On No Answer") ? "ACD - Auto Logout Last Agent On No Answer" : "ACD 2000-Auto Logout Last Agent On No Answer";
      }
    }

    public static class QueueFields
    {
      /// <summary>
      /// Queue constants map to column texts that say 'Path', such as 'Path Name' and 'Path
      /// Directory Number', so the constant names and the column texts do not share that word.
      /// </summary>
      public const string QueueName = "Path Name";
      public const string DialableNumber = "Path Directory Number";
      public const string PrimaryAgentGroupID = "Primary Agent Skill Group ID";
      public const string Overflow1AgentGroupID = "Overflow 1 Agent Skill Group ID";
      public const string Overflow2AgentGroupID = "Overflow 2 Agent Skill Group ID";
      public const string Overflow3AgentGroupID = "Overflow 3 Agent Skill Group ID";
      public const string ReportingNumber = "Path Reporting Number";
      public const string PathUnavailableAnswerPointDN = "Path Unavailable Answer Point Directory Number";
      public const string InterflowEnabled = "Interflow Enabled";
      public const string Priority = "Priority";
      public const string RealTimeEventsEnabled = "Path Real Time Events Enabled";
      public const string InterflowTimeOutMinutes = "Interflow Time Out Minutes";
      public const string InterflowTimeOutSeconds = "Interflow Time Out Seconds";
      public const string InterflowPointDN = "Interflow Point Directory Number";
      public const string AllowOverflowToInteflowBeforeTimeout = "Allow Overflow to Interflow Before Time Out";
      public const string InteflowToThisPathUsesThisPathPriority = "Interflow To This Path Uses This Path Priority";
      public const string PrimaryGroupOverflowTimerMinutes = "Primary Agent Skill Group Overflow Timer Minutes";
      public const string PrimaryGroupOverflowTimerSeconds = "Primary Agent Skill Group Overflow Timer Seconds";
      public const string RepeatLastRecordingEnabled = "Repeat Last Recording Enabled";
      public const string LastRecordingRepeatIntervalMinutes = "Last Recording Repeat Interval Minutes";
      public const string LastRecordingRepeatIntervalSeconds = "Last Recording Repeat Interval Seconds";
      public const string DtmfReceiverUnavailableAction = "DTMF Receiver Unavailable Action";
      public const string DtmfReceiverUnavailableAnswerPointDialable = "DTMF Receiver Unavailable Answer Point Directory Number";

      /// <summary>
      /// These are templates, not column names. Each holds a {0} slot for the recording's number
      /// and must go through string.Format first: string.Format(RecordingDirectoryNumber, 2) gives
      /// 'Recording 2: Directory Number'. Used as is, the literal braces would be compared.
      /// </summary>
      public class RecordingFields
      {
        public const string RecordingDelayToStartTimeMinutes = "Recording {0}: Delay to Start Time Minutes";
        public const string RecordingDelayToStartTimeSeconds = "Recording {0}: Delay to Start Time Seconds";
        public const string RecordingDirectoryNumber = "Recording {0}: Directory Number";
        public const string RecordingAlternativeRecordingDevice = "Recording {0}: Alternative Recording Device";
        /// <summary>
        /// This template and the next two end in a space, which stays part of the formatted column
        /// name, as in 'Recording 1: Embedded Music Source '.
        /// </summary>
        public const string RecordingPathInterflowDialingList = "Recording {0}: Path Interflow Dialing List ";
        public const string RecordingReleaseDigitReceiverAfterRecording = "Recording {0}: Release Digit Receiver After Recording ";
        public const string RecordingEmbeddedMusicSource = "Recording {0}: Embedded Music Source ";
      }
    }

    public static class AgentFields
    {
      public const string AgentId = "Agent ID";
      public const string AgentName = "Agent Name";
      /// <summary>
      /// Agent columns use the short forms 'COS' and 'COR', not the longer texts found in
      /// ClassOfServiceFields or UserConfigFields.
      /// </summary>
      public const string ClassOfService = "COS";
      public const string ClassOfRestriction = "COR";
      public const string AgentType = "Agent Type";
    }

    public static class AgentGroupFields
    {
      /// <summary>
      /// Same string as AgentGroupMemberFields.GroupId, so both classes name this column
      /// identically.
      /// </summary>
      public const string GroupID = "Skill Group ID Number";
      public const string GroupName = "Skill Group Name";
      public const string SecondaryElement = "Secondary Element";
      public const string ReportingNumber = "Skill Group Reporting Number";
      public const string GroupRealTime = "Group Real Time Events Enabled";
      public const string GroupUsesSkills = "Group uses Skill Levels";
      public const string QueueCallersToGroup = "Queue Callers To Group When No Local Agents Are Logged In and Present";
      public const string HomeElement = "Home Element";
      public const string HasPresentAgent = "Group Contains A Resilient Logged In and Present Agent";
    }

    public static class AgentGroupMemberFields
    {
      public const string GroupId = "Skill Group ID Number";
      public const string MemberId = "Agent or Subgroup ID";
      public const string SkillLevel = "Skill Level";
      public const string Presence = "Presence";
    }

    public static class AnalogSetFields
    {
      public const string Number = "Number";
    }

    public static class ClassOfRestrictionFields
    {
      public const string Number = "Number";
      public const string ClassesOfRestrictionForGroup = "Classes Of Restriction For Group";
    }

    public static class ClassOfServiceFields
    {
      /// <summary>
      /// The number column here is 'Class Of Service Number', while ClassOfRestrictionFields uses
      /// plain 'Number'.
      /// </summary>
      public const string Number = "Class Of Service Number";
      public const string Comment = "Comment";
      public const string CallControlAllowed = "HCI/CTI/TAPI Call Control Allowed";
      public const string MonitorAllowed = "HCI/CTI/TAPI Monitor Allowed";
      public const string SmdrInteral = "SMDR Internal";
      public const string SmdrExternal = "SMDR External";
      /// <summary>
      /// RecordeAnnouncementDevice and RecordedAnnouncementDevice below hold the same string, so
      /// both name one column.
      /// </summary>
      public const string RecordeAnnouncementDevice = "Recorded Announcement Device";
      public const string CallForwardDelaySeconds = "Call Forward - Delay";
      public const string CallForwardNoAnswerTimerSeconds = "Call Forward No Answer Timer";
      public const string MessageWaiting = "Message Waiting";
      public const string MessageWaitingAudibleToneNotification = "Message Waiting Audible Tone Notification";
      public const string DoNotDisturb = "Do Not Disturb";
      public const string DoNotDisturbPermanent = "Do Not Disturb Permanent";
      public const string PublicNetworkAccess = "Public Network Access via DPNSS";
      public const string SuppressSimulatedCallControlMessage = "Suppress Simulated ZENVAFEN after ISDN Progress";
      public const string RecordedAnnouncementDevice = "Recorded Announcement Device";
      public const string AcceptHotDeskLogin = "Hot Desk Login Accept";
      /// <summary>
      /// The value holds the text '&amp;amp;' literally; a C# string does not unescape XML
      /// entities, so this constant equals only a name containing those five characters.
      /// </summary>
      public const string VoiceMailPort = "COV/ONS/E&amp;M Voice Mail Port";
      public const string MessageLengthTimer = "Answer Plus Message Length Timer";
      public const string ExpectedOffHookTimer = "Answer Plus Expected Off-hook Timer";
      public const string ExternalHotDeskUserAnswerConfirmation = "Hot Desk External User - Answer Confirmation";
      public const string WorkTimer = "Work Timer";
    }

    public static class ClusterElementFields
    {
      public const string ClusterElementIdDigits = "Cluster Element ID Digits";
      public const string Local = "Local";
    }

    public static class CompressionZoneFields
    {
      public const string ZoneId = "Zone ID";
    }

    public static class ConfigurationSelectFields
    {
      public const string MaxAgentParticipation = "ACD 2000 maximum Agent ID Appearances";
    }

    public static class CorporateDirectoryFields
    {
      public const string Name = "Name";
      public const string Number = "Number";
      public const string PrimeName = "Prime Name";
      public const string Privacy = "Privacy";
      public const string ClusterElementIdCall = "Cluster Element Id/Int/Ext/Speed Call";
      public const string Department = "Department";
      public const string Location = "Location";
      /// <summary>
      /// 'PNI' here, whereas NetworkElementFields.PrimaryNodeId is 'Primary Node Id (PNI)'; the
      /// same constant name carries different text in the two classes.
      /// </summary>
      public const string PrimaryNodeId = "PNI";
    }

    public static class DialableServiceDataFields
    {
      public const string Number = "Number";
      public const string ServiceType = "Service Type";
      /// <summary>
      /// These two values equal RemoteDirectoryFields.ClusterElement and
      /// RemoteDirectoryFields.SecondaryElement, which use shorter constant names for the same
      /// strings.
      /// </summary>
      public const string ClusterElementIndex = "Cluster Element Index";
      public const string SecondaryClusterElementIndex = "Secondary Cluster Element Index";
    }

    public static class ExtensionDataFields
    {
      public const string Number = "Number";
      /// <summary>
      /// Lower-case 'of' here; UserConfigFields has constants with the same names spelled 'Class
      /// Of', so the two sets are not interchangeable.
      /// </summary>
      public const string ClassOfServiceDay = "Class of Service - Day";
      public const string ClassOfServiceNight1 = "Class of Service - Night1";
      public const string ClassOfServiceNight2 = "Class of Service - Night2";
      public const string ClassOfRestrictionDay = "Class of Restriction - Day";
      public const string ClassOfRestrictionNight1 = "Class of Restriction - Night1";
      public const string ClassOfRestrictionNight2 = "Class of Restriction - Night2";
    }

    public static class FeatureAccessCodeFields
    {
      /// <summary>
      /// The name column here is 'Feature Name', not the plain 'Name' used elsewhere.
      /// </summary>
      public const string Name = "Feature Name";
      public const string PrimaryCode = "Primary Code";
      public const string AlternateCode = "Alternate Code";
    }

    public static class GdmHostedSystemServiceFields
    {
      public const string Id = "Hosted System Service Guid";
      /// <summary>
      /// 'Service Alias' is also the Number of GdmHostedUserServiceFields, and both classes share
      /// the same two network element reference texts.
      /// </summary>
      public const string Number = "Service Alias";
      public const string PrimaryNetworkElement = "Primary Host Network Element Guid Ref";
      public const string SecondaryNetworkElement = "Secondary Host Network Element Guid Ref";
      /// <summary>
      /// This value ends in 'Ref' and so differs from GdmHostedSystemServiceTypeFields.Id, whereas
      /// the user-service ServiceType below equals GdmHostedUserServiceTypeFields.Id exactly.
      /// </summary>
      public const string ServiceType = "Hosted System Service Type Id Ref";
    }

    public static class GdmHostedSystemServiceTypeFields
    {
      public const string Id = "Hosted System Service Type Id";
      public const string Description = "Hosted System Service Type Description";
    }

    public static class GdmHostedUserServiceFields
    {
      public const string Id = "Hosted User Service Guid";
      public const string Number = "Service Alias";
      public const string PrimaryNetworkElement = "Primary Host Network Element Guid Ref";
      public const string SecondaryNetworkElement = "Secondary Host Network Element Guid Ref";
      public const string ServiceType = "Hosted User Service Type Id";
    }

    public static class GdmHostedUserServiceTypeFields
    {
      public const string Id = "Hosted User Service Type Id";
      public const string Description = "Hosted User Service Type Description";
      public const string ServiceTypeId = "Service Type Id";
      public const string ServiceTypeDescription = "Service Type Description";
    }

    public static class HuntGroupFields
    {
      /// <summary>
      /// 'Hunt Group' is also HuntGroupMemberFields.HuntGroup, so group and member classes name
      /// this column the same way.
      /// </summary>
      public const string Number = "Hunt Group";
      public const string Mode = "Hunt Group Mode";
      public const string Name = "Hunt Group Name";
      public const string FirstRad = "First RAD";
      public const string SecondRad = "Second RAD";
      public const string NightRad = "Night Answer RAD";
      public const string Priority = "Hunt Group Priority";
      public const string FirstThreshold = "First Threshold";
      public const string SecondThreshold = "Second Threshold";
      public const string AlertDialable = "Alert Device DN";
      public const string Type = "Hunt Group Type";
      public const string PhaseTimerRing = "Phase Timer Ring";
      public const string ClassOfServiceDay = "Class of Service - Day";
      public const string ClassOfServiceNight1 = "Class of Service - Night1";
      public const string ClassOfServiceNight2 = "Class of Service - Night2";
      public const string HomeElement = "Home Element";
      public const string SecondaryElement = "Secondary Element";
    }

    public static class HuntGroupMemberFields
    {
      public const string HuntGroup = "Hunt Group";
      /// <summary>
      /// 'Member Index' is shared with RingGroupMemberFields.Index; HomeElement, SecondaryElement
      /// and Presence also repeat in both member classes, and Presence appears in
      /// AgentGroupMemberFields too.
      /// </summary>
      public const string Index = "Member Index";
      public const string Number = "Number";
      public const string HomeElement = "Home Element";
      public const string SecondaryElement = "Secondary Element";
      public const string Presence = "Presence";
    }

    public static class LicenseAndOptionSelectionFields
    {
      public const string XnetNetworking = "XNET Networking";
      public const string IpNetworking = "IP Networking";
      public const string MitaiTapiComputerIntegration = "Mitai/Tapi Computer Integration";
    }

    public static class LocalOnlyDialablesFields
    {
      public const string Number = "Number";
    }

    public static class MultilineSetFields
    {
      public const string Number = "Number";
      public const string DeviceId = "Device Id";
      /// <summary>
      /// 'Hot Desk User' differs from UserConfigFields.HotDeskingUser, which is 'Hot Desking User'.
      /// </summary>
      public const string HotDeskUser = "Hot Desk User";
      public const string AcdEnabled = "ACD Enabled";
      /// <summary>
      /// 'Device type' has a lower-case t, as in SingleLineSetFields and WirelessSetFields but not
      /// UserConfigFields.DeviceType. The external hot desk, line type, interconnect, language,
      /// tenant, call history, service level and PIN columns here share their text with
      /// UserConfigFields.
      /// </summary>
      public const string DeviceType = "Device type";
      public const string ExternalHotDeskDialingPrefix = "Hot Desk User External Dialing Prefix";
      public const string ExternalHotDeskNumber = "Hot Desk User External Number";
      public const string ExternalHotDeskLicense = "External Hot Desk User License";
      public const string LineType = "Line Type";
      public const string InterconnectNumber = "Interconnect Number";
      public const string Language = "Language";
      public const string TenantNumber = "Tenant Number";
      public const string IpLicenseType = "IP License Type";
      public const string MaxCallHistoryRecords = "Max Call History Records";
      public const string MacAddress = "MAC Address";
      public const string ServiceLevel = "Service Level";
      public const string UserPin = "User PIN";
    }

    public static class MultilineSetKeysFields
    {
      public const string DirectoryNumber = "Directory Number";
      public const string Label = "Label";
      public const string LineType = "Line Type";
      public const string ButtonDirectoryNumber = "Button Directory Number";
      public const string ButtonNumber = "Button Number";
    }

    public static class NetworkElementFields
    {
      public const string NetworkElementId = "Network element ID";
      /// <summary>
      /// 'Local' is also the value of ClusterElementFields.Local.
      /// </summary>
      public const string Local = "Local";
      public const string IpAddress = "FQDN or IP Address";
      public const string Version = "Version";
      public const string ClusterName = "Cluster Name";
      public const string Zone = "Zone";
      public const string Type = "Type";
      public const string ClusterElementId = "PBX Number/Cluster Element ID";
      public const string PrimaryNodeId = "Primary Node Id (PNI)";
    }

    public static class RemoteDirectoryFields
    {
      public const string Number = "Number";
      public const string SecondaryElement = "Secondary Cluster Element Index";
      public const string ClusterElement = "Cluster Element Index";
    }

    public static class RingGroupFields
    {
      public const string Number = "Ring Group";
      public const string Mode = "Ring Group Mode";
      public const string Type = "Ring Group Type";
      public const string Name = "Ring Group Name";
      public const string CascadeRingTimer = "Cascade Ring Timer";
      public const string CallRingingTimer = "Call Ringing Timer";
      public const string OverFlowPoint = "Overflow Point";
      public const string ClassOfServiceDay = "Class of Service - Day";
      public const string ClassOfServiceNight1 = "Class of Service - Night1";
      public const string ClassOfServiceNight2 = "Class of Service - Night2";
      public const string HomeElement = "Home Element";
      public const string SecondaryElement = "Secondary Element";
      /// <summary>
      /// 'Call Queued Timer' and its '- Minutes' and '- Seconds' forms are three distinct column
      /// names.
      /// </summary>
      public const string CallQueuedTimer = "Call Queued Timer";
      public const string CallQueuedTimerMinutes = "Call Queued Timer - Minutes";
      public const string CallQueuedTimerSeconds = "Call Queued Timer - Seconds";
      /// <summary>
      /// Same text as UserConfigFields.CallCoverageServiceNumber.
      /// </summary>
      public const string CallCoverageServiceNumber = "Call Coverage Service Number";
      public const string PredictiveOverflowAverageCallDurationMinutes = "Predictive Overflow Average Call Duration - Minutes";
      public const string PredictiveOverflowAverageCallDurationSeconds = "Predictive Overflow Average Call Duration - Seconds";
    }

    public static class RingGroupMemberFields
    {
      /// <summary>
      /// 'Ring Group' is also RingGroupFields.Number, so both classes use one column name here.
      /// </summary>
      public const string RingGroup = "Ring Group";
      public const string Index = "Member Index";
      public const string Number = "Number";
      public const string HomeElement = "Home Element";
      public const string SecondaryElement = "Secondary Element";
      public const string Presence = "Presence";
    }

    public static class SharedFormsConfigFields
    {
      public const string ShareFormWith = "Share Form With";
      public const string FormGroupingId = "Form Grouping ID";
    }

    public static class SingleLineSetFields
    {
      public const string Number = "Number";
      public const string DeviceId = "Device Id";
      public const string DeviceType = "Device type";
    }

    public static class SmdrOptionsFields
    {
      public const string AccountCodeReportingForInternalCalls = "Account Code Reporting for Internal Calls";
      public const string ExtendedDigitLength = "Extended Digit Length";
      public const string ExtendedTimeToAnswer = "Extended Time To Answer";
      public const string McdReportTransfers = "MCD - Report Transfers";
      public const string NetworkFormat = "Network Format";
      public const string NumberDeliveryReporting = "ANI/DNIS/ISDN/CLASS Number Delivery Reporting";
      public const string OliNodeIdFormatForIncomingTrunkCalls = "OLI Node ID Format for Incoming Trunk Calls";
      /// <summary>
      /// The value says 'Path' and 'ACD2' where the constant says Queue and Acd, as in QueueFields.
      /// </summary>
      public const string QueueReportingForInternalAcdCalls = "Path Reporting for Internal ACD2 Calls";
      public const string ReportAccountCodes = "Report Account Codes";
      public const string ReportAttendantName = "Report Attendant Name";
      public const string ReportIncomingCalls = "Report Incoming Calls";
      public const string ReportInternalCalls = "Report Internal Calls";
      public const string ReportInternalUnansweredCalls = "Report Internal Unanswered Calls";
      public const string ReportMeterPulses = "Report Meter Pulses";
      public const string ReportOutgoingCalls = "Report Outgoing Calls";
      public const string SmdrExtendedReportingLevel1 = "SMDR Extended Reporting Level 1";
      public const string SmdrExtendedReportingLevel2 = "SMDR Extended Reporting Level 2";
      public const string SmdrRecordTransfer = "SMDR Record Transfer";
      public const string StandardizedCallIdFormat = "Standardized Call ID Format";
      public const string StandardizedNetworkOli = "Standardized Network OLI";
      public const string SuiteServicesReporting = "Suite Services Reporting";
      public const string TimeChangeReporting = "Time Change Reporting";
      public const string TwentyFourHourTimeReporting = "Twenty-four Hour Time Reporting";
      public const string SystemIdentification = "System Identification";
      public const string SmdrMeterUnitPerStation = "SMDR Meter Unit Per Station";
      public const string ExternalHotDeskUserReporting = "External Hot Desk User Reporting";
      public const string LocationInformationReporting = "Location Information Reporting";
      public const string TwoBChannelTransferReporting = "Two B-Channel Transfer Reporting";
    }

    public static class TrunkAnsFields
    {
      /// <summary>
      /// 'Trunk Service Number' is also the value of XnetTrunkProfileFields.Number.
      /// </summary>
      public const string Number = "Trunk Service Number";
    }

    public static class TrunkFields
    {
      /// <summary>
      /// 'Trunk Number' matches TrunkHuntDataFields.TrunkNumber.
      /// </summary>
      public const string Number = "Trunk Number";
    }

    public static class TrunkHuntDataFields
    {
      public const string TrunkNumber = "Trunk Number";
      /// <summary>
      /// 'Trunk Group Number' matches TrunkHuntFields.Number.
      /// </summary>
      public const string TrunkGroupNumber = "Trunk Group Number";
    }

    public static class TrunkHuntFields
    {
      public const string Number = "Trunk Group Number";
    }

    public static class WirelessSetFields
    {
      public const string Number = "Number";
      public const string DeviceId = "Device Id";
      /// <summary>
      /// 'ACD Enabled' is the same text as in MultilineSetFields and UserConfigFields.
      /// </summary>
      public const string AcdEnabled = "ACD Enabled";
      public const string DeviceType = "Device type";
    }

    public static class XnetTrunkGroupFields
    {
      /// <summary>
      /// Unlike the trunk hunt group number, this column is 'Xnet Trunk Group Number'.
      /// </summary>
      public const string Number = "Xnet Trunk Group Number";
    }

    public static class XnetTrunkProfileFields
    {
      public const string Number = "Trunk Service Number";
    }
  }
}
