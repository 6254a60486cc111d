// Ignite.Properties.Resources: stood nowhere (no designer or .resx of the shell survives); written
// from its callers (App, MainWindow, DashboardViewModel, FloatingViewModel, Splash, ExtensionController)
// with the names they read. Its strings are in Resources.resx beside it, worded from those names.
namespace Ignite.Properties {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ignite.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string ACD {
            get { return ResourceManager.GetString("ACD", resourceCulture); }
        }

        public static string ACDHold {
            get { return ResourceManager.GetString("ACDHold", resourceCulture); }
        }

        public static string ActiveDelayedRequeueMultimediaAndVoiceContactsWarning {
            get { return ResourceManager.GetString("ActiveDelayedRequeueMultimediaAndVoiceContactsWarning", resourceCulture); }
        }

        public static string ActiveDelayedRequeueMultimediaContactsWarning {
            get { return ResourceManager.GetString("ActiveDelayedRequeueMultimediaContactsWarning", resourceCulture); }
        }

        public static string ActiveMixOfMultimediaAndVoiceContactsWarning {
            get { return ResourceManager.GetString("ActiveMixOfMultimediaAndVoiceContactsWarning", resourceCulture); }
        }

        public static string ActiveRequeueMultimediaAndVoiceContactsWarning {
            get { return ResourceManager.GetString("ActiveRequeueMultimediaAndVoiceContactsWarning", resourceCulture); }
        }

        public static string ActiveRequeuedMultimediaContactsWarning {
            get { return ResourceManager.GetString("ActiveRequeuedMultimediaContactsWarning", resourceCulture); }
        }

        public static string ActiveVoiceContactsWarning {
            get { return ResourceManager.GetString("ActiveVoiceContactsWarning", resourceCulture); }
        }

        public static string AgentSignOutWarning {
            get { return ResourceManager.GetString("AgentSignOutWarning", resourceCulture); }
        }

        public static string AvailableForACD {
            get { return ResourceManager.GetString("AvailableForACD", resourceCulture); }
        }

        public static string Busy {
            get { return ResourceManager.GetString("Busy", resourceCulture); }
        }

        public static string DeferredSignOutWarning {
            get { return ResourceManager.GetString("DeferredSignOutWarning", resourceCulture); }
        }

        public static string DND {
            get { return ResourceManager.GetString("DND", resourceCulture); }
        }

        public static string EmployeeRoleDoesNotSupportIgnite {
            get { return ResourceManager.GetString("EmployeeRoleDoesNotSupportIgnite", resourceCulture); }
        }

        public static string Feedback {
            get { return ResourceManager.GetString("Feedback", resourceCulture); }
        }

        public static string Help {
            get { return ResourceManager.GetString("Help", resourceCulture); }
        }

        public static string LoggedOut {
            get { return ResourceManager.GetString("LoggedOut", resourceCulture); }
        }

        public static string LoginRealtimeConnectionAttempt {
            get { return ResourceManager.GetString("LoginRealtimeConnectionAttempt", resourceCulture); }
        }

        public static string LoginRealtimeConnectionFailed {
            get { return ResourceManager.GetString("LoginRealtimeConnectionFailed", resourceCulture); }
        }

        public static string LoginRealTimeFailedDuplicateUser {
            get { return ResourceManager.GetString("LoginRealTimeFailedDuplicateUser", resourceCulture); }
        }

        public static string Maximize {
            get { return ResourceManager.GetString("Maximize", resourceCulture); }
        }

        public static string Minimize {
            get { return ResourceManager.GetString("Minimize", resourceCulture); }
        }

        public static string MyFolders {
            get { return ResourceManager.GetString("MyFolders", resourceCulture); }
        }

        public static string NonACD {
            get { return ResourceManager.GetString("NonACD", resourceCulture); }
        }

        public static string NonACDHold {
            get { return ResourceManager.GetString("NonACDHold", resourceCulture); }
        }

        public static string NotAvailableForACD {
            get { return ResourceManager.GetString("NotAvailableForACD", resourceCulture); }
        }

        public static string OffHook {
            get { return ResourceManager.GetString("OffHook", resourceCulture); }
        }

        public static string Outbound {
            get { return ResourceManager.GetString("Outbound", resourceCulture); }
        }

        public static string OutboundHold {
            get { return ResourceManager.GetString("OutboundHold", resourceCulture); }
        }

        public static string Restore {
            get { return ResourceManager.GetString("Restore", resourceCulture); }
        }

        public static string Ringing {
            get { return ResourceManager.GetString("Ringing", resourceCulture); }
        }

        public static string RingingNonAcd {
            get { return ResourceManager.GetString("RingingNonAcd", resourceCulture); }
        }

        public static string SignOutAndExit {
            get { return ResourceManager.GetString("SignOutAndExit", resourceCulture); }
        }

        public static string SignOutAndRestart {
            get { return ResourceManager.GetString("SignOutAndRestart", resourceCulture); }
        }

        public static string UnableToLoadEmployee {
            get { return ResourceManager.GetString("UnableToLoadEmployee", resourceCulture); }
        }

        public static string UnableToLoadEnterprise {
            get { return ResourceManager.GetString("UnableToLoadEnterprise", resourceCulture); }
        }

        public static string UnableToLoginEmployeeAgents {
            get { return ResourceManager.GetString("UnableToLoginEmployeeAgents", resourceCulture); }
        }

        public static string UnableToLoginRenvoVik {
            get { return ResourceManager.GetString("UnableToLoginRenvoVik", resourceCulture); }
        }

        public static string Unknown {
            get { return ResourceManager.GetString("Unknown", resourceCulture); }
        }
    }
}
