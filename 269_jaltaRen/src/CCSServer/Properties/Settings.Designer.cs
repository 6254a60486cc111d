using jaltaRen.Framework.Common.Configuration;

namespace CCSServer.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int LoggingLevel {
            get {
                return ((int)(this["LoggingLevel"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("42440")]
        public int tcpChannel {
            get {
                return ((int)(this["tcpChannel"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30000")]
        public int ClientTimeout {
            get {
                return ((int)(this["ClientTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int EnterpriseServerConnectIntervalSeconds {
            get {
                return ((int)(this["EnterpriseServerConnectIntervalSeconds"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WCFTcp")]
        public string ProxyTransport {
            get {
                return ((string)(this["ProxyTransport"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ClientSettingsProvider {
            get {
                return ((string)(this["ClientSettingsProvider"]));
            }
            set {
                this["ClientSettingsProvider"] = value;
            }
        }
        
        static Settings() {
			// Ensure remote settings are resolved
			try {
				Default.WatchConfiguration();
			    string name = Default.DefaultSettingsInitializer;
			} catch (global::System.Exception ex) {
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "Default.WatchConfiguration() failed " + ex.ToString());
			}
	    }
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
		public string DefaultSettingsInitializer {
			get {
				string result = "DefaultSettingsInitializer";
				try {
					result = this["DefaultSettingsInitializer"] as string;
				}
				catch (global::System.Configuration.SettingsPropertyNotFoundException) {
					// squelch the exception
				}
				return result;
			}
		}
    }
}
