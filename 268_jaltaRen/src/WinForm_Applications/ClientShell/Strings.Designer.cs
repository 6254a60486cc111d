namespace jaltaRen.WinForm_Applications.ClientShell {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("jaltaRen.WinForm_Applications.ClientShell.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AccessDeniedTitle {
            get {
                return ResourceManager.GetString("AccessDeniedTitle", resourceCulture);
            }
        }

        internal static string AdvancedButton {
            get {
                return ResourceManager.GetString("AdvancedButton", resourceCulture);
            }
        }
        
        internal static string AgentControl {
            get {
                return ResourceManager.GetString ("AgentControl", resourceCulture);
            }
        }
        
        internal static string AppTitle {
            get {
                return ResourceManager.GetString ("AppTitle", resourceCulture);
            }
        }
        
        internal static string Bottom {
            get {
                return ResourceManager.GetString ("Bottom", resourceCulture);
            }
        }
        
        internal static string CallbackAttemptsAgent {
            get {
                return ResourceManager.GetString ("CallbackAttemptsAgent", resourceCulture);
            }
        }
        
        internal static string CallbackAttemptsClient {
            get {
                return ResourceManager.GetString ("CallbackAttemptsClient", resourceCulture);
            }
        }
        
        internal static string CallbackCallerNumber {
            get {
                return ResourceManager.GetString ("CallbackCallerNumber", resourceCulture);
            }
        }
        
        internal static string CallbackLastAttemptTimeAgent {
            get {
                return ResourceManager.GetString ("CallbackLastAttemptTimeAgent", resourceCulture);
            }
        }
        
        internal static string CallbackLastAttemptTimeClient {
            get {
                return ResourceManager.GetString ("CallbackLastAttemptTimeClient", resourceCulture);
            }
        }
        
        internal static string CallbackName {
            get {
                return ResourceManager.GetString ("CallbackName", resourceCulture);
            }
        }
        
        internal static string CallbackPriority {
            get {
                return ResourceManager.GetString("CallbackPriority", resourceCulture);
            }
        }
        
        internal static string CallbackRequestExpiry {
            get {
                return ResourceManager.GetString ("CallbackRequestExpiry", resourceCulture);
            }
        }

        internal static string CallbackStatus {
            get {
                return ResourceManager.GetString ("CallbackStatus", resourceCulture);
            }
        }
        
        internal static string CallbackType {
            get {
                return ResourceManager.GetString("CallbackType", resourceCulture);
            }
        }
        
        internal static string CantCreateDesktopLinkMessage {
            get {
                return ResourceManager.GetString ("CantCreateDesktopLinkMessage", resourceCulture);
            }
        }
        
        internal static string CantCreateShortcutMessage {
            get {
                return ResourceManager.GetString("CantCreateShortcutMessage", resourceCulture);
            }
        }
        
        internal static string CantDeleteDesktopLinkMessage {
            get {
                return ResourceManager.GetString("CantDeleteDesktopLinkMessage", resourceCulture);
            }
        }
        
        internal static string CantDeleteLoadedProfile {
            get {
                return ResourceManager.GetString("CantDeleteLoadedProfile", resourceCulture);
            }
        }
        
        internal static string CantDeleteShortcutMessage {
            get {
                return ResourceManager.GetString("CantDeleteShortcutMessage", resourceCulture);
            }
        }
        
        internal static string CantGetSoftphoneMACAddress {
            get {
                return ResourceManager.GetString ("CantGetSoftphoneMACAddress", resourceCulture);
            }
        }
        
        internal static string CantMonitorDevicesErrorMessage {
            get {
                return ResourceManager.GetString ("CantMonitorDevicesErrorMessage", resourceCulture);
            }
        }

        internal static string CantStartAuditorWhileNM {
            get {
                return ResourceManager.GetString ("CantStartAuditorWhileNM", resourceCulture);
            }
        }

        internal static string CantStartAuditorWhileNMRibbon {
            get {
                return ResourceManager.GetString ("CantStartAuditorWhileNMRibbon", resourceCulture);
            }
        }
        
        internal static string CantStartAuditorWhileSP {
            get {
                return ResourceManager.GetString ("CantStartAuditorWhileSP", resourceCulture);
            }
        }
        
        internal static string CantStartAuditorWhileSPRibbon {
            get {
                return ResourceManager.GetString ("CantStartAuditorWhileSPRibbon", resourceCulture);
            }
        }
        
        internal static string CantStartNMWhileinAuditor {
            get {
                return ResourceManager.GetString ("CantStartNMWhileinAuditor", resourceCulture);
            }
        }
        
        internal static string CantStartNMWhileinAuditorRibbon {
            get {
                return ResourceManager.GetString ("CantStartNMWhileinAuditorRibbon", resourceCulture);
            }
        }
        
        internal static string CantStartSPWhileinAuditor {
            get {
                return ResourceManager.GetString ("CantStartSPWhileinAuditor", resourceCulture);
            }
        }
        
        internal static string CantStartSPWhileinAuditorRibbon {
            get {
                return ResourceManager.GetString ("CantStartSPWhileinAuditorRibbon", resourceCulture);
            }
        }
        
        internal static string CantViewMonitorsErrorMessage {
            get {
                return ResourceManager.GetString ("CantViewMonitorsErrorMessage", resourceCulture);
            }
        }
        
        internal static string ClickToDisable {
            get {
                return ResourceManager.GetString("ClickToDisable", resourceCulture);
            }
        }
        
        internal static string ClickToEnable {
            get {
                return ResourceManager.GetString("ClickToEnable", resourceCulture);
            }
        }

        internal static string ConfirmProfileDelete {
            get {
                return ResourceManager.GetString ("ConfirmProfileDelete", resourceCulture);
            }
        }
        
        internal static string CreateProfileEntryToolTip {
            get {
                return ResourceManager.GetString ("CreateProfileEntryToolTip", resourceCulture);
            }
        }
        
        internal static string CreateShortcutToolTip {
            get {
                return ResourceManager.GetString("CreateShortcutToolTip", resourceCulture);
            }
        }
        
        internal static string CreatingProfileErrorMessage {
            get {
                return ResourceManager.GetString("CreatingProfileErrorMessage", resourceCulture);
            }
        }
        
        internal static string CurrentProfileTitle {
            get {
                return ResourceManager.GetString ("CurrentProfileTitle", resourceCulture);
            }
        }
        
        internal static string DeletingProfileErrorMessage {
            get {
                return ResourceManager.GetString ("DeletingProfileErrorMessage", resourceCulture);
            }
        }
        
        internal static string DialNumber {
            get {
                return ResourceManager.GetString ("DialNumber", resourceCulture);
            }
        }
        
        internal static string DifferentServerAddressMessage {
            get {
                return ResourceManager.GetString ("DifferentServerAddressMessage", resourceCulture);
            }
        }
        
        internal static string Dock {
            get {
                return ResourceManager.GetString ("Dock", resourceCulture);
            }
        }
        
        internal static string DockTo {
            get {
                return ResourceManager.GetString ("DockTo", resourceCulture);
            }
        }
        
        internal static string ErrorInErrorMessage {
            get {
                return ResourceManager.GetString ("ErrorInErrorMessage", resourceCulture);
            }
        }
        
        internal static string ErrorTitle {
            get {
                return ResourceManager.GetString ("ErrorTitle", resourceCulture);
            }
        }

        internal static string ExtensionControl {
            get {
                return ResourceManager.GetString ("ExtensionControl", resourceCulture);
            }
        }

        internal static string External {
            get {
                return ResourceManager.GetString ("External", resourceCulture);
            }
        }
        
        internal static string FatalNonUIError {
            get {
                return ResourceManager.GetString ("FatalNonUIError", resourceCulture);
            }
        }
        
        internal static string GenericErrorMessage {
            get {
                return ResourceManager.GetString ("GenericErrorMessage", resourceCulture);
            }
        }
        
        internal static string HideButton {
            get {
                return ResourceManager.GetString ("HideButton", resourceCulture);
            }
        }
        
        internal static string InitializingPlugins {
            get {
                return ResourceManager.GetString ("InitializingPlugins", resourceCulture);
            }
        }
        
        internal static string InnerExceptionMessage {
            get {
                return ResourceManager.GetString ("InnerExceptionMessage", resourceCulture);
            }
        }
        
        internal static string InsufficientCredentialsErrorMessage {
            get {
                return ResourceManager.GetString ("InsufficientCredentialsErrorMessage", resourceCulture);
            }
        }
        
        internal static string InvalidCharsMessage {
            get {
                return ResourceManager.GetString ("InvalidCharsMessage", resourceCulture);
            }
        }
        
        internal static string LabelSoftphoneMAC {
            get {
                return ResourceManager.GetString ("LabelSoftphoneMAC", resourceCulture);
            }
        }
        
        internal static string LaunchingUI {
            get {
                return ResourceManager.GetString ("LaunchingUI", resourceCulture);
            }
        }
        
        internal static string Left {
            get {
                return ResourceManager.GetString ("Left", resourceCulture);
            }
        }
        
        internal static string LoadAvailableAgents {
            get {
                return ResourceManager.GetString ("LoadAvailableAgents", resourceCulture);
            }
        }
        
        internal static string LoadingProfileErrorMessage {
            get {
                return ResourceManager.GetString ("LoadingProfileErrorMessage", resourceCulture);
            }
        }
        
        internal static string LoadProfileProgressTitle {
            get {
                return ResourceManager.GetString ("LoadProfileProgressTitle", resourceCulture);
            }
        }
        
        internal static string LoginFailedCantConnectMessage {
            get {
                return ResourceManager.GetString ("LoginFailedCantConnectMessage", resourceCulture);
            }
        }
        
        internal static string LoginFailedErrorMessage {
            get {
                return ResourceManager.GetString ("LoginFailedErrorMessage", resourceCulture);
            }
        }
        
        internal static string LoginFailedUnknownMessage {
            get {
                return ResourceManager.GetString ("LoginFailedUnknownMessage", resourceCulture);
            }
        }
        
        internal static string LoginTitle {
            get {
                return ResourceManager.GetString ("LoginTitle", resourceCulture);
            }
        }
        
        internal static string MessageCertApproved {
            get {
                return ResourceManager.GetString ("MessageCertApproved", resourceCulture);
            }
        }
        
        internal static string MessageCertRequestSent {
            get {
                return ResourceManager.GetString ("MessageCertRequestSent", resourceCulture);
            }
        }
        
        internal static string MessageConnectionSuccessful {
            get {
                return ResourceManager.GetString ("MessageConnectionSuccessful", resourceCulture);
            }
        }
        
        internal static string MessageFailCertGen {
            get {
                return ResourceManager.GetString ("MessageFailCertGen", resourceCulture);
            }
        }
        
        internal static string MessageFailCertSend {
            get {
                return ResourceManager.GetString ("MessageFailCertSend", resourceCulture);
            }
        }
        
        internal static string MessageFailConfigFile {
            get {
                return ResourceManager.GetString ("MessageFailConfigFile", resourceCulture);
            }
        }
        
        internal static string MessageFailDownloadCert {
            get {
                return ResourceManager.GetString ("MessageFailDownloadCert", resourceCulture);
            }
        }
        
        internal static string MessageFailQueryCert {
            get {
                return ResourceManager.GetString ("MessageFailQueryCert", resourceCulture);
            }
        }
        
        internal static string MessageFailStartTunnels {
            get {
                return ResourceManager.GetString ("MessageFailStartTunnels", resourceCulture);
            }
        }
        
        internal static string MessageGenerateCert {
            get {
                return ResourceManager.GetString ("MessageGenerateCert", resourceCulture);
            }
        }
        
        internal static string MessageInitializing {
            get {
                return ResourceManager.GetString ("MessageInitializing", resourceCulture);
            }
        }
        
        internal static string MessageInitTunnels {
            get {
                return ResourceManager.GetString ("MessageInitTunnels", resourceCulture);
            }
        }
        
        internal static string MessageSendCert {
            get {
                return ResourceManager.GetString ("MessageSendCert", resourceCulture);
            }
        }
        
        internal static string MessageStartTunnels {
            get {
                return ResourceManager.GetString ("MessageStartTunnels", resourceCulture);
            }
        }
        
        internal static string MessageWaitForApproval {
            get {
                return ResourceManager.GetString ("MessageWaitForApproval", resourceCulture);
            }
        }
        
        internal static string MinimumHeightMessage {
            get {
                return ResourceManager.GetString ("MinimumHeightMessage", resourceCulture);
            }
        }
        
        internal static string MonitorAccessDenied {
            get {
                return ResourceManager.GetString ("MonitorAccessDenied", resourceCulture);
            }
        }
        
        internal static string MonitorLoadErrorTitle {
            get {
                return ResourceManager.GetString ("MonitorLoadErrorTitle", resourceCulture);
            }
        }
        
        internal static string MultipleLoginDetected {
            get {
                return ResourceManager.GetString ("MultipleLoginDetected", resourceCulture);
            }
        }
        
        internal static string NetworkMonoitorCritical_ToolTip {
            get {
                return ResourceManager.GetString ("NetworkMonoitorCritical_ToolTip", resourceCulture);
            }
        }
        
        internal static string NetworkMonoitorWarning_ToolTip {
            get {
                return ResourceManager.GetString ("NetworkMonoitorWarning_ToolTip", resourceCulture);
            }
        }
        
        internal static string NewProfileTitle {
            get {
                return ResourceManager.GetString ("NewProfileTitle", resourceCulture);
            }
        }
        
        internal static string NoNameErrorMessage {
            get {
                return ResourceManager.GetString ("NoNameErrorMessage", resourceCulture);
            }
        }
        
        internal static string NoProfileEntryErrorMessage {
            get {
                return ResourceManager.GetString ("NoProfileEntryErrorMessage", resourceCulture);
            }
        }
        
        internal static string NoProfileErrorMessage {
            get {
                return ResourceManager.GetString ("NoProfileErrorMessage", resourceCulture);
            }
        }
        
        internal static string NoProfileLoadErrorMessage {
            get {
                return ResourceManager.GetString ("NoProfileLoadErrorMessage", resourceCulture);
            }
        }
        
        internal static string NoWindowsOpened {
            get {
                return ResourceManager.GetString ("NoWindowsOpened", resourceCulture);
            }
        }
        
        internal static string OpenTitle {
            get {
                return ResourceManager.GetString ("OpenTitle", resourceCulture);
            }
        }
        
        internal static string PasswordBlankMessage {
            get {
                return ResourceManager.GetString ("PasswordBlankMessage", resourceCulture);
            }
        }
        
        internal static string ProfileAlreadyLoadedErrorMessage {
            get {
                return ResourceManager.GetString ("ProfileAlreadyLoadedErrorMessage", resourceCulture);
            }
        }
        
        internal static string ProfileFileFilter {
            get {
                return ResourceManager.GetString ("ProfileFileFilter", resourceCulture);
            }
        }
        
        internal static string ProfileLoadErrorTitle {
            get {
                return ResourceManager.GetString ("ProfileLoadErrorTitle", resourceCulture);
            }
        }
        
        internal static string ProfileModifiedCantSaveWarning {
            get {
                return ResourceManager.GetString ("ProfileModifiedCantSaveWarning", resourceCulture);
            }
        }
        
        internal static string ProfileModifiedTitle {
            get {
                return ResourceManager.GetString ("ProfileModifiedTitle", resourceCulture);
            }
        }
        
        internal static string ProfileModifiedWarning {
            get {
                return ResourceManager.GetString ("ProfileModifiedWarning", resourceCulture);
            }
        }
        
        internal static string ProfileNeedsUpgrade {
            get {
                return ResourceManager.GetString ("ProfileNeedsUpgrade", resourceCulture);
            }
        }
        
        internal static string ProfilePartsMissingErrorMessage {
            get {
                return ResourceManager.GetString ("ProfilePartsMissingErrorMessage", resourceCulture);
            }
        }
        
        internal static string ProfileSaveTitle {
            get {
                return ResourceManager.GetString ("ProfileSaveTitle", resourceCulture);
            }
        }
        
        internal static string ProfileSelectionTitle {
            get {
                return ResourceManager.GetString ("ProfileSelectionTitle", resourceCulture);
            }
        }
        
        internal static string ProfileToolTipNotAdmin {
            get {
                return ResourceManager.GetString ("ProfileToolTipNotAdmin", resourceCulture);
            }
        }
        
        internal static string QueueControl {
            get {
                return ResourceManager.GetString ("QueueControl", resourceCulture);
            }
        }
        
        internal static string QueueGroupControlWithDevice {
            get {
                return ResourceManager.GetString ("QueueGroupControlWithDevice", resourceCulture);
            }
        }
        
        internal static string RealTimeAttemptCount {
            get {
                return ResourceManager.GetString ("RealTimeAttemptCount", resourceCulture);
            }
        }
        
        internal static string RealTimeConnectedMessage {
            get {
                return ResourceManager.GetString ("RealTimeConnectedMessage", resourceCulture);
            }
        }
        
        internal static string RealTimeConnectingMessage {
            get {
                return ResourceManager.GetString ("RealTimeConnectingMessage", resourceCulture);
            }
        }
        
        internal static string RenamingProfileErrorMessage {
            get {
                return ResourceManager.GetString ("RenamingProfileErrorMessage", resourceCulture);
            }
        }
        
        internal static string Right {
            get {
                return ResourceManager.GetString ("Right", resourceCulture);
            }
        }
        
        internal static string RunProfileToolTip {
            get {
                return ResourceManager.GetString ("RunProfileToolTip", resourceCulture);
            }
        }
        
        internal static string SaveAbortedErrorMessage {
            get {
                return ResourceManager.GetString ("SaveAbortedErrorMessage", resourceCulture);
            }
        }
        
        internal static string SaveAsTitle {
            get {
                return ResourceManager.GetString ("SaveAsTitle", resourceCulture);
            }
        }
        
        internal static string SaveProfileProgressCaption {
            get {
                return ResourceManager.GetString ("SaveProfileProgressCaption", resourceCulture);
            }
        }
        
        internal static string SavingProfileErrorMessage {
            get {
                return ResourceManager.GetString ("SavingProfileErrorMessage", resourceCulture);
            }
        }
        
        internal static string SelectProfileToolTip {
            get {
                return ResourceManager.GetString ("SelectProfileToolTip", resourceCulture);
            }
        }
        
        internal static string ServerIPBlankMessage {
            get {
                return ResourceManager.GetString ("ServerIPBlankMessage", resourceCulture);
            }
        }
        
        internal static string StateDataCorruptedErrorMessage {
            get {
                return ResourceManager.GetString ("StateDataCorruptedErrorMessage", resourceCulture);
            }
        }
        
        internal static string StatusMessageInitializingRealtimeConnection {
            get {
                return ResourceManager.GetString ("StatusMessageInitializingRealtimeConnection", resourceCulture);
            }
        }
        
        internal static string StatusMessageSynchronizingData {
            get {
                return ResourceManager.GetString ("StatusMessageSynchronizingData", resourceCulture);
            }
        }
        
        internal static string TelephoneSystemTimeMessage {
            get {
                return ResourceManager.GetString ("TelephoneSystemTimeMessage", resourceCulture);
            }
        }
        
        internal static string TeleworkerCertificateWarning {
            get {
                return ResourceManager.GetString ("TeleworkerCertificateWarning", resourceCulture);
            }
        }
        
        internal static string Top {
            get {
                return ResourceManager.GetString ("Top", resourceCulture);
            }
        }
        
        internal static string UnableToOpenHelpMessage {
            get {
                return ResourceManager.GetString ("UnableToOpenHelpMessage", resourceCulture);
            }
        }
        
        internal static string UnavailableText {
            get {
                return ResourceManager.GetString ("UnavailableText", resourceCulture);
            }
        }
        
        internal static string Undock {
            get {
                return ResourceManager.GetString ("Undock", resourceCulture);
            }
        }
        
        internal static string UnhandledExceptionMessage {
            get {
                return ResourceManager.GetString ("UnhandledExceptionMessage", resourceCulture);
            }
        }
        
        internal static string UnhandledExceptionTitle {
            get {
                return ResourceManager.GetString ("UnhandledExceptionTitle", resourceCulture);
            }
        }
        
        internal static string UsernameBlankMessage {
            get {
                return ResourceManager.GetString ("UsernameBlankMessage", resourceCulture);
            }
        }
        
        internal static string Warning {
            get {
                return ResourceManager.GetString ("Warning", resourceCulture);
            }
        }
    }
}
