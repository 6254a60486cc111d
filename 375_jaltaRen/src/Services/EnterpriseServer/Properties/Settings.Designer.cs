namespace jaltaRen.Services.EnterpriseServer.Properties {
    using System;
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.8.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance;

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool QueueControlRequiresConfirmation {
            get {
                return ((bool)(this["QueueControlRequiresConfirmation"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public long BypassSummarizeCurrentDayOnStartupIfRecordsExceeds {
            get {
                return ((long)(this["BypassSummarizeCurrentDayOnStartupIfRecordsExceeds"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("NetTcpBinding")]
        public global::jaltaRen.Framework.Common.WCF.WCFBinding WCFCallbackEndPointBindings {
            get {
                return ((global::jaltaRen.Framework.Common.WCF.WCFBinding)(this["WCFCallbackEndPointBindings"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=sqlhost.example\\SQLExpress;Initial Catalog=ZENVAFENData;Integrated Security=T" +
            "rue")]
        public string ZENVAFENDataConnectionString {
            get {
                return ((string)(this["ZENVAFENDataConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MSMQMessagingReliability {
            get {
                return ((bool)(this["MSMQMessagingReliability"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MsmqBinding")]
        public global::jaltaRen.Framework.Common.WCF.WCFBinding WCFMessagingEndPointBindings {
            get {
                return ((global::jaltaRen.Framework.Common.WCF.WCFBinding)(this["WCFMessagingEndPointBindings"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MSMQMessagingReliability1 {
            get {
                return ((bool)(this["MSMQMessagingReliability1"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("NetTcpBinding")]
        public global::jaltaRen.Framework.Common.WCF.WCFBinding WCFInqueueEndPointBindings {
            get {
                return ((global::jaltaRen.Framework.Common.WCF.WCFBinding)(this["WCFInqueueEndPointBindings"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int CollectorRecordRate {
            get {
                return ((int)(this["CollectorRecordRate"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisableVWMReplayOnRestart {
            get {
                return ((bool)(this["DisableVWMReplayOnRestart"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int DefaultAbandonedCallbackRequestExpiry {
            get {
                return ((int)(this["DefaultAbandonedCallbackRequestExpiry"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool InvokeSipHoldViaFreeswitch {
            get {
                return ((bool)(this["InvokeSipHoldViaFreeswitch"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ProcessVwmRecordsOnMainThread {
            get {
                return ((bool)(this["ProcessVwmRecordsOnMainThread"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LogoutMMOnVoiceLogout {
            get {
                return ((bool)(this["LogoutMMOnVoiceLogout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:10")]
        public global::System.TimeSpan ElasticsearchAuditInterval {
            get {
                return ((global::System.TimeSpan)(this["ElasticsearchAuditInterval"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PreserveManualSetQueueStatus {
            get {
                return ((bool)(this["PreserveManualSetQueueStatus"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ForceClearSIPAgentStateOnLogout {
            get {
                return ((bool)(this["ForceClearSIPAgentStateOnLogout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableNonAcdSipCallsTraceInfoLogging {
            get {
                return ((bool)(this["EnableNonAcdSipCallsTraceInfoLogging"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MonitorNonAcdSipCallsWhileAgentLoggedOut {
            get {
                return ((bool)(this["MonitorNonAcdSipCallsWhileAgentLoggedOut"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int AuditIVREndpointCallsStuckForXMinutes {
            get {
                return ((int)(this["AuditIVREndpointCallsStuckForXMinutes"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BypassSummarizeCurrentDayOnStartup {
            get {
                return ((bool)(this["BypassSummarizeCurrentDayOnStartup"]));
            }
        }

        static Settings() {
            defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
            Default.SetupDefaults();
        }

        public void SetupDefaults() {
            try {
                global::jaltaRen.Framework.Common.Configuration.ConfigurationExtensions.WatchConfiguration(Default);
                string defaultSettingsInitializer = DefaultSettingsInitializer;
            }
            catch(Exception ex) {
                global::jaltaRen.Framework.Common.Logging.Logger.Log(global::jaltaRen.Framework.Common.Logging.Level.Severe, "Default.WatchConfiguration() failed " + ex);
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer {
            get {
                string _Default = "DefaultSettingsInitializer";
                try {
                    _Default = this["DefaultSettingsInitializer"] as string;
                } catch(global::System.Configuration.SettingsPropertyNotFoundException) {}
                return _Default;
            }
        }

        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {}
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {}
    }
}
