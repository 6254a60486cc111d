namespace jaltaRen.CCS.Data {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("jaltaRen.CCS.Data.Strings", typeof(Strings).Assembly);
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
        internal static string CaptionConflictDetected {
            get {
                return ResourceManager.GetString("CaptionConflictDetected", resourceCulture);
            }
        }
        internal static string CaptionUpdateFailed {
            get {
                return ResourceManager.GetString("CaptionUpdateFailed", resourceCulture);
            }
        }
        internal static string EventTypeUnavailable {
            get {
                return ResourceManager.GetString("EventTypeUnavailable", resourceCulture);
            }
        }
        internal static string MessageConflictOperation {
            get {
                return ResourceManager.GetString("MessageConflictOperation", resourceCulture);
            }
        }
        internal static string MessageConflictOperations {
            get {
                return ResourceManager.GetString("MessageConflictOperations", resourceCulture);
            }
        }
        internal static string MessageErrorInDB {
            get {
                return ResourceManager.GetString("MessageErrorInDB", resourceCulture);
            }
        }
        internal static string MessageFailedServerConnect {
            get {
                return ResourceManager.GetString("MessageFailedServerConnect", resourceCulture);
            }
        }
        internal static string MessageUpdateFailed {
            get {
                return ResourceManager.GetString("MessageUpdateFailed", resourceCulture);
            }
        }
        internal static string MessageUpdateFailedPendingChanges {
            get {
                return ResourceManager.GetString("MessageUpdateFailedPendingChanges", resourceCulture);
            }
        }
        internal static string MessageUpdateFailedServer {
            get {
                return ResourceManager.GetString("MessageUpdateFailedServer", resourceCulture);
            }
        }
    }
}
