namespace jaltaRen.WinForm_Applications.ClientShell.Winforms {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("jaltaRen.WinForm_Applications.ClientShell.Winforms.Strings", typeof(Strings).Assembly);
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
        
        internal static string button_Details_Caption {
            get {
                return ResourceManager.GetString("button_Details.Caption", resourceCulture);
            }
        }
        
        internal static string button_Hide_Caption {
            get {
                return ResourceManager.GetString("button_Hide.Caption", resourceCulture);
            }
        }
        
        internal static string innerException_Message {
            get {
                return ResourceManager.GetString("innerException_Message", resourceCulture);
            }
        }
        
        internal static string RequiresAdministratorCredentials {
            get {
                return ResourceManager.GetString("RequiresAdministratorCredentials", resourceCulture);
            }
        }
    }
}
