/*
 * Exposes application-scoped configuration values (SQL connection and command timeouts, a
 * reconnect retry count and an audit interval) through one shared Settings instance. The static
 * constructor builds that instance and passes it to WatchConfiguration. It then reads
 * DefaultSettingsInitializer, which goes through the indexer so ApplicationSettingsBase loads its
 * values through the provider before any caller asks for one. Failures in that step are logged as
 * warnings instead of breaking type initialization.
 */
using System;

namespace jaltaRen.WFM.Controller.Common.Properties 
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
	[global::System.Configuration.SettingsProviderAttribute (typeof(jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		/// <summary>
		/// Assigned once by the static constructor and handed out by Default. It is wrapped by
		/// Synchronized so that threads reading through Default share one synchronized instance.
		/// </summary>
		private static Settings defaultInstance;

		public static Settings Default {
			get {
				return defaultInstance;
			}
		}
       
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("30")]
		public int SQLConnectionTimeoutSeconds {
			get {
				return ((int)(this["SQLConnectionTimeoutSeconds"]));
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("60")]
		public int SQLCommandTimeoutSeconds {
			get {
				return ((int)(this["SQLCommandTimeoutSeconds"]));
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("3")]
		public int SQLReconnectRetriesCount {
			get {
				return ((int)(this["SQLReconnectRetriesCount"]));
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("00:05:00")]
		public global::System.TimeSpan AuditInterval {
			get {
				return ((global::System.TimeSpan)(this["AuditInterval"]));
			}
		}

         public Settings()
        {
        }


        static Settings()
        {
            defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

            // An exception escaping a static constructor would make every later use of Settings
            // throw TypeInitializationException. So the failure is only logged, and the already
            // assigned instance stays usable without being watched.
            try
            {
                jaltaRen.Framework.Common.Configuration.ConfigurationExtensions.WatchConfiguration(Settings.Default);
                string initializer = Settings.Default.DefaultSettingsInitializer;
            }
            catch (Exception ex)
            {
                Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Warn, "Default.WatchConfiguration() failed " + ex.ToString());
            }
        }

		[
        global::System.Configuration.ApplicationScopedSettingAttribute(),
        global::System.Diagnostics.DebuggerNonUserCodeAttribute(),
        global::System.Configuration.DefaultSettingValue("DefaultSettingsInitializer"),
        ]
        public string DefaultSettingsInitializer
        {
            get
            {
                const string initializer = "DefaultSettingsInitializer";

                string result = initializer;
                try
                {
                    // Using "as string" yields null when the stored value is not a string. Only a
                    // missing property falls back to the constant name.
                    result = this["DefaultSettingsInitializer"] as string;
                }
                catch (global::System.Configuration.SettingsPropertyNotFoundException)
                {
                    result = initializer;
                }
                return result;
            }
        }
    }
}
