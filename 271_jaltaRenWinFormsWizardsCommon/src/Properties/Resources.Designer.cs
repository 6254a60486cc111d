namespace jaltaRen.WinForms.Wizards.Common.Properties {
    // The wizards' common resources (missing from the first commit; written from ProcessingControl,
    // MessageForm and Action): the strings and images they read, from Properties/Resources.resx.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("jaltaRen.WinForms.Wizards.Common.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture { get; set; }
        
        internal static string ProcessStart {
            get { return ResourceManager.GetString("ProcessStart", Culture); }
        }
        
        internal static string ProcessInProgress {
            get { return ResourceManager.GetString("ProcessInProgress", Culture); }
        }
        
        internal static string ProcessComplete {
            get { return ResourceManager.GetString("ProcessComplete", Culture); }
        }
        
        internal static string ProcessError {
            get { return ResourceManager.GetString("ProcessError", Culture); }
        }
        
        internal static global::System.Drawing.Bitmap big_check {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("big_check", Culture); }
        }
        
        internal static global::System.Drawing.Bitmap delete_medium {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("delete_medium", Culture); }
        }
        
        internal static global::System.Drawing.Bitmap check2 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("check2", Culture); }
        }
        
        internal static global::System.Drawing.Bitmap clipboard {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("clipboard", Culture); }
        }

        internal static global::System.Drawing.Bitmap flash {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("flash", Culture); }
        }

        internal static global::System.Drawing.Bitmap arrow_right_blue {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("arrow_right_blue", Culture); }
        }

        internal static global::System.Drawing.Bitmap delete2 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("delete2", Culture); }
        }

        internal static global::System.Drawing.Bitmap warning {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("warning", Culture); }
        }
    }
}
