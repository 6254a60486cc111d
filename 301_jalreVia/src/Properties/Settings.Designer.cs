namespace jalreVia.Properties {
    using jaltaRen.Framework.Common.Configuration;
    
    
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
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan DeviceLoadTimeOut {
            get {
                return ((global::System.TimeSpan)(this["DeviceLoadTimeOut"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int Mailer_MaxRetryAttempts {
            get {
                return ((int)(this["Mailer_MaxRetryAttempts"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool OnDemandIVQ {
            get {
                return ((bool)(this["OnDemandIVQ"]));
            }
        }

        static Settings()
        {
          try
          {
            defaultInstance.WatchConfiguration();

            // We access this property in an attempt to quash a SettingsPropertyNotFoundException that is occurring when one loads the settings via logging in.
            // This works around the exception interestingly enough.
            // Access the default settings initializer (a ValueBase setting). The resulting exception will be caught and discarded.
            var discard = Default.DefaultSettingsInitializer;
          }
          catch (global::System.Exception e)
          {
            global::jaltaRen.Framework.Common.Logging.Logger.Log(global::jaltaRen.Framework.Common.Logging.Level.Warn, $@"Default.WatchConfiguration() failed {e}");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer {
            get {
              string returnValue = "DefaultSettingsInitializer";
              try
              {
                returnValue = this["DefaultSettingsInitializer"] as string;
              }
              catch(System.Configuration.SettingsPropertyNotFoundException e)
              {
                global::jaltaRen.Framework.Common.Logging.Logger.Log(this, global::jaltaRen.Framework.Common.Logging.Level.Info, "Error getting default settings: {0}", e);
              }

              return returnValue;
            }
        }
    }
}
