#pragma warning disable 1591

namespace Resources {
    
    public partial class ZENVAFENWebstrings {
        
        /// <summary>
        /// Returns the text stored under "SyncInformOfExtensions" for the culture resourceCulture
        /// holds at the moment of the read. A caller that keeps the returned string will not see a
        /// later culture change; reading the property again repeats the lookup and can yield
        /// different text.
        /// </summary>
        public static string SyncInformOfExtensions {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncInformOfExtensions", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name and the key literal are written separately. Renaming only the property
        /// keeps the lookup on "SyncInformOfGroups", and editing only the literal points this
        /// property at a different entry without any compile-time error.
        /// </summary>
        public static string SyncInformOfGroups {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncInformOfGroups", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "SyncNew3300Sync" contains digits, and the lookup compares the whole literal
        /// with the stored entry name. The digits must match the entry exactly, or the lookup finds
        /// no entry for this key.
        /// </summary>
        public static string SyncNew3300Sync {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncNew3300Sync", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the one below differ only by the word Node. Nothing in either getter
        /// detects a mix-up, so using the wrong property returns the sibling entry's text.
        /// </summary>
        public static string SyncNoCredentialsNodeValidation {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncNoCredentialsNodeValidation", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Read independently of the Node variant above. The two getters share no state apart from
        /// ResourceManager and resourceCulture, so they can be read in either order.
        /// </summary>
        public static string SyncNoCredentialsValidation {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncNoCredentialsValidation", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// "SyncNOTE" is upper-case where the key of SyncNoteMediaServer below is mixed case, so
        /// the two are distinct keys. Unless the ResourceManager is set to ignore case, a caller
        /// who writes "SyncNote" by hand would not reach this entry.
        /// </summary>
        public static string SyncNOTE {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncNOTE", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Whatever GetString returns is handed straight back, including the case where the key has
        /// no entry in the resources. This getter supplies no fallback text and makes no check on
        /// the result.
        /// </summary>
        public static string SyncNoteMediaServer {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncNoteMediaServer", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The property is static, so callers read it as ZENVAFENWebstrings.SyncPerformSync with no
        /// instance. The getter qualifies ResourceManager and resourceCulture with the class name
        /// for the same reason: both are reached as static members.
        /// </summary>
        public static string SyncPerformSync {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncPerformSync", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The property has only a get accessor, so callers cannot assign new text. Changing what
        /// it shows means editing the resource entry named SyncRemoveAgentToEmployee, not this
        /// code.
        /// </summary>
        public static string SyncRemoveAgentToEmployee {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncRemoveAgentToEmployee", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string SyncRemoveAgentToGroups {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncRemoveAgentToGroups", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this one takes no arguments. Any group or queue name that should
        /// appear in the displayed text has to be inserted by the caller after the read.
        /// </summary>
        public static string SyncRemoveGroupToQueue {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncRemoveGroupToQueue", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property runs and schedules nothing. It only returns the stored text for
        /// the entry named SyncRunValidationNightly.
        /// </summary>
        public static string SyncRunValidationNightly {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncRunValidationNightly", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string SyncSelectCheckboxesForSync {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncSelectCheckboxesForSync", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string SyncSettings {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncSettings", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string SyncSetUserNamePassword {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncSetUserNamePassword", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// SyncTextLine1, SyncTextLine2 and SyncTextLine3 are three separate keys. No getter joins
        /// them, so a caller that needs all three lines reads each property and combines them
        /// itself, in whatever order it chooses.
        /// </summary>
        public static string SyncTextLine1 {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncTextLine1", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string SyncTextLine2 {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncTextLine2", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string SyncTextLine3 {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncTextLine3", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string SyncThisMediaServer {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncThisMediaServer", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns text only. Nothing here checks whether a user name or password has actually been
        /// supplied; any such check uses this string as its message elsewhere.
        /// </summary>
        public static string SyncUserNamePasswordRequired {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncUserNamePasswordRequired", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The validation failure text is fetched like any other entry. It carries no error code,
        /// and reading it raises nothing.
        /// </summary>
        public static string SyncValidationFail {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncValidationFail", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string SyncValidationSettings {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncValidationSettings", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string SyncViewReport {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncViewReport", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string SyncYouCanSync {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SyncYouCanSync", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// This name and its key begin with Syn rather than Sync, unlike the entries above, and the
        /// literal is used as it stands. A search for the Sync prefix will not find this property
        /// or the next one.
        /// </summary>
        public static string SynPerfSyncAndValidation {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SynPerfSyncAndValidation", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string SynPerfSyncAndValOnSelected {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SynPerfSyncAndValOnSelected", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The SysMessage prefix used here and the SysMess prefix on the entries below are
        /// different strings. The lookup does no prefix handling, so each key must be written out
        /// in full exactly as its entry is named.
        /// </summary>
        public static string SysMessageNotLoggedInAsPremiumSupervisor {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SysMessageNotLoggedInAsPremiumSupervisor", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string SysMessageNotPremiumSupervisorTitle {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SysMessageNotPremiumSupervisorTitle", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the stored text only. It does not inspect any record of a previous sync, so the
        /// text reads the same whether or not a sync has actually failed.
        /// </summary>
        public static string SysMessLastSyncFailed {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SysMessLastSyncFailed", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string SysMessNoFullSync {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SysMessNoFullSync", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The mixed-case literal "SysMessNoMiXMLUserNamePassword" is the lookup key exactly as
        /// written. Any change to its letters or casing must be made in the resource entry as well,
        /// or the lookup no longer matches.
        /// </summary>
        public static string SysMessNoMiXMLUserNamePassword {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SysMessNoMiXMLUserNamePassword", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// SysMessNoFullSync above and SysMessNoSync here are separate keys. The shorter one is not
        /// a fallback for the longer; each read looks only for its own entry.
        /// </summary>
        public static string SysMessNoSync {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("SysMessNoSync", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// A single-word key like this one is still only an entry name. The returned text comes
        /// from the resource data for the active culture and need not match the key.
        /// </summary>
        public static string TechnicalSupport {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TechnicalSupport", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string ThankYouForYourFeedback {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("ThankYouForYourFeedback", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string TheseAreYourInstalledExtensions {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TheseAreYourInstalledExtensions", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string ThirdPartyCallRecordingConnector {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("ThirdPartyCallRecordingConnector", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string ThisAgentIsACDHotDesking {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("ThisAgentIsACDHotDesking", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter does no formatting of its own. If the stored text is used as a pattern for
        /// times, the values are filled in wherever the returned string is passed, not here.
        /// </summary>
        public static string TimeFormat {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TimeFormat", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate keys for the minutes-and-seconds and the seconds-only cases let the resources
        /// hold different text for each. Nothing here looks at a duration, so the caller picks
        /// which one to read.
        /// </summary>
        public static string TimeFormatMinutesSeconds {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TimeFormatMinutesSeconds", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string TimeFormatSeconds {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TimeFormatSeconds", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string TimeOffTypes {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TimeOffTypes", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// TimePercentUnits and TimeUnits below are distinct entries. Reading one never consults
        /// the other.
        /// </summary>
        public static string TimePercentUnits {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TimePercentUnits", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string TimeUnits {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TimeUnits", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string TipFilteringDevices {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TipFilteringDevices", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string ToHelpUsBuildTheBestContactCenterEver {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("ToHelpUsBuildTheBestContactCenterEver", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// TopN is read as a plain string like every other property here. A property getter takes
        /// no arguments, so no value for N can be passed in; any substitution happens after the
        /// read.
        /// </summary>
        public static string TopN {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TopN", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string TotalPhoneNumberGroups {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TotalPhoneNumberGroups", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// TotalPhoneNumbers and TotalPhoneNumberGroups above are distinct keys. The getter counts
        /// nothing; any total shown beside this label is computed by the caller.
        /// </summary>
        public static string TotalPhoneNumbers {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TotalPhoneNumbers", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string TotalVoiceMailExt {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TotalVoiceMailExt", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string TotalVoiceMailExtGrps {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TotalVoiceMailExtGrps", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string Traded {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("Traded", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string Training {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("Training", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The digit is part of the key. TrainingPress6, and TSPress3 further down, are looked up
        /// by their full literals, and nothing in the getter reads the digit as a number.
        /// </summary>
        public static string TrainingPress6 {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TrainingPress6", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string TrialWarningExplanation {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TrialWarningExplanation", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// TrialWarningMessage and TrialWarningExplanation above are separate entries. Showing both
        /// pieces of text takes two reads.
        /// </summary>
        public static string TrialWarningMessage {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TrialWarningMessage", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// True differs from the C# keyword true only in case, so it is a legal identifier. It
        /// returns a string from the resources, not a bool, so it cannot stand in for a boolean
        /// value without conversion by the caller.
        /// </summary>
        public static string True {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("True", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string Trunk {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("Trunk", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string TrunkGroupMediaServerAssociationNote {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TrunkGroupMediaServerAssociationNote", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The warning description here and the title below are two keys, so each can be translated
        /// on its own. Showing the full warning means reading both properties.
        /// </summary>
        public static string TrunkGroupNotAssociatedToMediaServerWarningDescription {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TrunkGroupNotAssociatedToMediaServerWarningDescription", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string TrunkGroupNotAssociatedToMediaServerWarningTitle {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TrunkGroupNotAssociatedToMediaServerWarningTitle", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string TSPress3 {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TSPress3", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns a label only. Reading it does not check or consume any license.
        /// </summary>
        public static string TTSLicense {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("TTSLicense", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike its neighbours, this name starts in lower case, and the key literal copies it
        /// exactly, which is what the lookup needs. The casing of the property name itself affects
        /// only how callers refer to it.
        /// </summary>
        public static string typesMediaServer_Title {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("typesMediaServer_Title", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter does not touch any CultureInfo other than resourceCulture. Reading
        /// UnitedKingdom, or UnitedStates below, returns text and does not change the culture that
        /// later lookups use.
        /// </summary>
        public static string UnitedKingdom {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("UnitedKingdom", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string UnitedStates {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("UnitedStates", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// UpdateServerConfirmMessage and UpgradeServerConfirmMessage below differ by one word.
        /// Both are valid properties, so choosing the wrong one compiles and silently shows the
        /// other entry's text.
        /// </summary>
        public static string UpdateServerConfirmMessage {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("UpdateServerConfirmMessage", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string UpgradeProgress {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("UpgradeProgress", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string UpgradeServerConfirmMessage {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("UpgradeServerConfirmMessage", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string UpgradeStatus {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("UpgradeStatus", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal "UpgradeWaitmMessage" is the lookup key as written. Changing its spelling
        /// here without changing the resource entry leaves the lookup without a match.
        /// </summary>
        public static string UpgradeWaitmMessage {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("UpgradeWaitmMessage", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string UseEmpEmailForReportDistribution {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("UseEmpEmailForReportDistribution", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Username and UsernamePageHeader below are distinct keys, even though one begins with the
        /// other. The lookup matches whole entry names, not prefixes.
        /// </summary>
        public static string Username {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("Username", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string UsernamePageHeader {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("UsernamePageHeader", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string UseServiceCredsAsAdmin {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("UseServiceCredsAsAdmin", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Despite the verb in its name, reading ValidatePriority validates nothing and checks no
        /// priority value. It returns stored text, as does ValidatePriorityReqField below.
        /// </summary>
        public static string ValidatePriority {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("ValidatePriority", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string ValidatePriorityReqField {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("ValidatePriorityReqField", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string ValueFilters {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("ValueFilters", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VerintAudioLog {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VerintAudioLog", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Each VerintColumn property reads one entry by its own key, and none of the getters
        /// depends on another. They can be read in any order, and any subset can be used.
        /// </summary>
        public static string VerintColumnAgentName {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VerintColumnAgentName", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VerintColumnCallerName {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VerintColumnCallerName", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VerintColumnCallerNumber {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VerintColumnCallerNumber", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VerintColumnDialedNumber {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VerintColumnDialedNumber", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VerintColumnDirection {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VerintColumnDirection", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VerintColumnDuration {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VerintColumnDuration", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VerintColumnEnded {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VerintColumnEnded", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VerintColumnExtension {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VerintColumnExtension", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VerintColumnPlay {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VerintColumnPlay", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VerintColumnStarted {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VerintColumnStarted", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VerintPlayerTitle {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VerintPlayerTitle", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// ViewReport and SyncViewReport near the top are separate keys. The same wording in two
        /// places of the interface can therefore be translated differently.
        /// </summary>
        public static string ViewReport {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("ViewReport", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string ViewSyncReports {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("ViewSyncReports", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits belong to the key only. The getter checks no version and compares nothing.
        /// </summary>
        public static string VisualC2008Title {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VisualC2008Title", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VisualCDescription {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VisualCDescription", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VisualCTitle {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VisualCTitle", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VisualQueue {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VisualQueue", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VoicePlatform {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VoicePlatform", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Some VWM keys put an underscore after the prefix and others do not, as with
        /// VWMConditions below. Each literal must be written the way its entry is named, because
        /// underscores are matched like any other character.
        /// </summary>
        public static string VWM_CallbackReport_Title {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VWM_CallbackReport_Title", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VWM_CallbackReports {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VWM_CallbackReports", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VWM_DNISReport_Title {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VWM_DNISReport_Title", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VWM_DNISReports {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VWM_DNISReports", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VWM_MenuReport_Title {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VWM_MenuReport_Title", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VWM_PortReport_Title {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VWM_PortReport_Title", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VWM_Title {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VWM_Title", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Caption text for a callflow port device is a separate entry from the general and prompt
        /// device captions nearby. Each of the three is looked up on its own.
        /// </summary>
        public static string VWMCallflowPortDeviceConfigCaption {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VWMCallflowPortDeviceConfigCaption", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VWMConditions {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VWMConditions", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VWMDeviceConfigCaption {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VWMDeviceConfigCaption", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string VWMPromptDeviceConfigCaption {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("VWMPromptDeviceConfigCaption", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// This warning body and the title below are two entries. A message box showing both reads
        /// both properties.
        /// </summary>
        public static string WarningICPNoOutboundPrefix {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WarningICPNoOutboundPrefix", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WarningICPNoOutboundPrefixTitle {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WarningICPNoOutboundPrefixTitle", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WarningMessageYouMustUseYSEToEditCallator {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WarningMessageYouMustUseYSEToEditCallator", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Digits may follow letters and underscores in an identifier, so WarrantyType_24_7 is a
        /// legal name. The key literal repeats exactly the same characters.
        /// </summary>
        public static string WarrantyType_24_7 {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WarrantyType_24_7", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WarrantyType_Premium {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WarrantyType_Premium", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WarrantyType_Standard {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WarrantyType_Standard", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The four WarrantyType entries are independent lookups. Nothing here maps a warranty
        /// value to one of them, so that choice rests with the caller.
        /// </summary>
        public static string WarrantyType_Upgrades {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WarrantyType_Upgrades", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WebCallBackLabel {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WebCallBackLabel", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WebPage {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WebPage", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// WFM is a short key, distinct from WFMCI, WFMType and the other entries that share its
        /// first letters. Only an exact match of the full literal is found.
        /// </summary>
        public static string WFM {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFM", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMCI {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMCI", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMCIDemandData {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMCIDemandData", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// WFMCIFTP and the entries that extend it, for address, password, port, root and user
        /// name, are separate keys. None of them reads or stores any connection setting; each
        /// returns only its text.
        /// </summary>
        public static string WFMCIFTP {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMCIFTP", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMCIFTPAddress {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMCIFTPAddress", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMCIFTPPassword {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMCIFTPPassword", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMCIFTPPort {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMCIFTPPort", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMCIFTPRoot {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMCIFTPRoot", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMCIFTPUsername {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMCIFTPUsername", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMCIKeepLocalFiles {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMCIKeepLocalFiles", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMCIMediaServerMapping {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMCIMediaServerMapping", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMCINonDemandData {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMCINonDemandData", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns text, not a number. No offset value is parsed or applied by reading this
        /// property.
        /// </summary>
        public static string WFMCIOffset {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMCIOffset", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMCIReportFolder {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMCIReportFolder", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the text of the entry only. Reading it does not start, stop or time any
        /// heartbeat.
        /// </summary>
        public static string WFMHeartBeatInterval {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMHeartBeatInterval", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMHistoricalData {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMHistoricalData", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMRealTimeData {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMRealTimeData", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMReportingEnabled {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMReportingEnabled", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The WFMSocket entries for password, port, settings and user name are independent
        /// lookups. Reading one carries no socket value and opens nothing.
        /// </summary>
        public static string WFMSocketPassword {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMSocketPassword", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMSocketPort {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMSocketPort", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMSocketSettings {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMSocketSettings", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMSocketUsername {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMSocketUsername", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMType {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMType", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WFMUseRennovanEmployeeBasedStats {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMUseRennovanEmployeeBasedStats", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns stored text only. It does not report the version of any running component.
        /// </summary>
        public static string WFMVersion {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFMVersion", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// This key begins with WFS, not WFM. It sits outside the WFM group despite its position in
        /// the list.
        /// </summary>
        public static string WFSFilterString {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WFSFilterString", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WhatShouldWeAddNext {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WhatShouldWeAddNext", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WhenYouPostAnIdea {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WhenYouPostAnIdea", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property performs no authentication. It only fetches the entry's text for
        /// the current resourceCulture.
        /// </summary>
        public static string WindowsAuthentication {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WindowsAuthentication", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WithCustomerService {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WithCustomerService", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// WithCustomerService, WithPhoneGroupMembers and WithSales are separate keys. No getter
        /// joins text, so any sentence built from them is assembled by the caller.
        /// </summary>
        public static string WithPhoneGroupMembers {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WithPhoneGroupMembers", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WithSales {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WithSales", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string Workgroup {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("Workgroup", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WrapUpTime {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WrapUpTime", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// A dot cannot appear in an identifier, so the name uses an underscore. The key literal
        /// uses the same underscore, and WSE3_0_Description below is a separate key, not a suffix
        /// the lookup appends.
        /// </summary>
        public static string WSE3_0 {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WSE3_0", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string WSE3_0_Description {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("WSE3_0_Description", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string YourEmailAddress {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("YourEmailAddress", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string YourPick {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("YourPick", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string YourSiteExplorer {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("YourSiteExplorer", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// YSEDeviceConfig and YSEEnterpriseConfig below are distinct entries. Reading either one
        /// changes no configuration.
        /// </summary>
        public static string YSEDeviceConfig {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("YSEDeviceConfig", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string YSEEnterpriseConfig {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("YSEEnterpriseConfig", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        /// <summary>
        /// The YSESecurity entries come in two sets of four, Device and Enterprise, each with
        /// FullControl, NoAccess, ReadAccess and ReadWriteAccess. These getters only return labels
        /// and grant or check no access.
        /// </summary>
        public static string YSESecurityDeviceFullControl {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("YSESecurityDeviceFullControl", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string YSESecurityDeviceNoAccess {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("YSESecurityDeviceNoAccess", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string YSESecurityDeviceReadAccess {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("YSESecurityDeviceReadAccess", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string YSESecurityDeviceReadWriteAccess {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("YSESecurityDeviceReadWriteAccess", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string YSESecurityEnterpriseFullControl {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("YSESecurityEnterpriseFullControl", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string YSESecurityEnterpriseNoAccess {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("YSESecurityEnterpriseNoAccess", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string YSESecurityEnterpriseReadAccess {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("YSESecurityEnterpriseReadAccess", ZENVAFENWebstrings.resourceCulture);
            }
        }
        
        public static string YSESecurityEnterpriseReadWriteAccess {
            get {
                return ZENVAFENWebstrings.ResourceManager.GetString("YSESecurityEnterpriseReadWriteAccess", ZENVAFENWebstrings.resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
