using System;
using jaltaRen.Framework.Common.Configuration;

namespace jaltaRen.WFM.Controller.Impact360.RealTime.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10.1.3.85")]
        public string EnterpriseServerIP {
            get {
                return ((string)(this["EnterpriseServerIP"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("bpfx-host.example")]
        public string BPFXServer {
            get {
                return ((string)(this["BPFXServer"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("38693")]
        public string BPFXPort {
            get {
                return ((string)(this["BPFXPort"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("myplugin")]
        public string BPFXDesc {
            get {
                return ((string)(this["BPFXDesc"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Windows")]
        public string CslaAuthentication {
            get {
                return ((string)(this["CslaAuthentication"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("jaltaRen.Configuration.BusinessObjects.ZENVAFENProxy, jaltaRen.Configuration.Busines" +
            "sObjects")]
        public string CslaDataPortalProxy {
            get {
                return ((string)(this["CslaDataPortalProxy"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CslaAutoCloneOnUpdate {
            get {
                return ((bool)(this["CslaAutoCloneOnUpdate"]));
            }
        }

        static Settings()
        {
          try
          {
            defaultInstance.WatchConfiguration();            
            _ = Default.DefaultSettingsInitializer;
          }
          catch (Exception ex)
          {
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warn,
              "Default.WatchConfiguration() failed " + ex.ToString());
          }
        }

        /// <summary>
        /// This setting exists solely so the static class constructor above has
        /// something executable to use when it needs to reference Settings.Default
        /// very early in the static load/init sequence. Since we are using
        /// static initializers elsewhere in this section, I was not confident
        /// that the static constructor here would run before those intializers.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer {
            get {
                string defaultSetting = "DefaultSettingsInitializer";
                try {
                  defaultSetting = this["DefaultSettingsInitializer"] as string;
                } catch (System.Configuration.SettingsPropertyNotFoundException) {
                }
                return defaultSetting;
            }
        }
    }
}
