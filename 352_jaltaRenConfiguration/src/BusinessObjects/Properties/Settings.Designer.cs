namespace jaltaRen.Configuration.BusinessObjects.Properties {
    
    /// <summary>
    /// The business objects' application settings (section
    /// jaltaRen.Configuration.BusinessObjects.Properties.Settings of the host's config): the switch
    /// (MiXML) connection, data portal, change notification, numbering and SMS settings the business
    /// objects read.
    /// </summary>
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::System.Configuration.LocalFileSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DirectToPbx {
            get {
                return ((bool)(this["DirectToPbx"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string MisyncServiceIp {
            get {
                return ((string)(this["MisyncServiceIp"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("18000")]
        public int MixmlServicePort {
            get {
                return ((int)(this["MixmlServicePort"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MisyncServiceUseSsl {
            get {
                return ((bool)(this["MisyncServiceUseSsl"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan MisyncServiceStatusWaitTime {
            get {
                return ((global::System.TimeSpan)(this["MisyncServiceStatusWaitTime"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:05")]
        public global::System.TimeSpan MisyncServiceAfterStopWaitTime {
            get {
                return ((global::System.TimeSpan)(this["MisyncServiceAfterStopWaitTime"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:02:00")]
        public global::System.TimeSpan MisyncWebServiceTimeout {
            get {
                return ((global::System.TimeSpan)(this["MisyncWebServiceTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int MisyncNumRetries {
            get {
                return ((int)(this["MisyncNumRetries"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan MisyncRetryWait {
            get {
                return ((global::System.TimeSpan)(this["MisyncRetryWait"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:01")]
        public global::System.TimeSpan MisyncLoginWait {
            get {
                return ((global::System.TimeSpan)(this["MisyncLoginWait"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:01")]
        public global::System.TimeSpan MisyncLogoutWait {
            get {
                return ((global::System.TimeSpan)(this["MisyncLogoutWait"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan MisyncTickleInterval {
            get {
                return ((global::System.TimeSpan)(this["MisyncTickleInterval"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int MisyncMaxServiceIcpConnections {
            get {
                return ((int)(this["MisyncMaxServiceIcpConnections"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MisyncUseSearchTable {
            get {
                return ((bool)(this["MisyncUseSearchTable"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int MisyncSearchBlockSize {
            get {
                return ((int)(this["MisyncSearchBlockSize"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan WCFProxyGlobalOperationalTimeout {
            get {
                return ((global::System.TimeSpan)(this["WCFProxyGlobalOperationalTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:02:00")]
        public global::System.TimeSpan DataPortalInsertFetchCommandTimeout {
            get {
                return ((global::System.TimeSpan)(this["DataPortalInsertFetchCommandTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:02:00")]
        public global::System.TimeSpan DataPortalInsertUpdateCommandTimeout {
            get {
                return ((global::System.TimeSpan)(this["DataPortalInsertUpdateCommandTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:02:00")]
        public global::System.TimeSpan DataPortalDeleteCommandTimeout {
            get {
                return ((global::System.TimeSpan)(this["DataPortalDeleteCommandTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("yyyy-MM-dd HH:mm:ss.fff")]
        public string SQLDateTimeFormatString {
            get {
                return ((string)(this["SQLDateTimeFormatString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnforceOverwritePreventionPolicy {
            get {
                return ((bool)(this["EnforceOverwritePreventionPolicy"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisableConfigChanged {
            get {
                return ((bool)(this["DisableConfigChanged"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisableDeltaChanges {
            get {
                return ((bool)(this["DisableDeltaChanges"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int DeltaChangeCountThreshold {
            get {
                return ((int)(this["DeltaChangeCountThreshold"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double DeltaChangeSetPercentageThreshold {
            get {
                return ((double)(this["DeltaChangeSetPercentageThreshold"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:05")]
        public global::System.TimeSpan OldConfigDataChangedEventDelay {
            get {
                return ((global::System.TimeSpan)(this["OldConfigDataChangedEventDelay"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int EntityChangedEventMinThresholdSeconds {
            get {
                return ((int)(this["EntityChangedEventMinThresholdSeconds"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int EntityChangedEventMaxThresholdSeconds {
            get {
                return ((int)(this["EntityChangedEventMaxThresholdSeconds"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ImportCSVSuspendMemberCollectionToPostSave {
            get {
                return ((bool)(this["ImportCSVSuspendMemberCollectionToPostSave"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Cache")]
        public string LocationTreeUpdates {
            get {
                return ((string)(this["LocationTreeUpdates"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int DefaultAlternativeMinDigits {
            get {
                return ((int)(this["DefaultAlternativeMinDigits"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AlwaysAppendNationalDialingPrefixForLocalCalls {
            get {
                return ((bool)(this["AlwaysAppendNationalDialingPrefixForLocalCalls"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AdjustPromptsBySiteTimezone {
            get {
                return ((bool)(this["AdjustPromptsBySiteTimezone"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowFullAlarmEditing {
            get {
                return ((bool)(this["AllowFullAlarmEditing"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int MaximumAgentGreetingNameLength {
            get {
                return ((int)(this["MaximumAgentGreetingNameLength"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8095")]
        public int SmsServicePort {
            get {
                return ((int)(this["SmsServicePort"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SmsIncludeDebugProviders {
            get {
                return ((bool)(this["SmsIncludeDebugProviders"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UpdaterConfigurationEnterpriseIPAddressOverride {
            get {
                return ((string)(this["UpdaterConfigurationEnterpriseIPAddressOverride"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FacebookOAuthKey {
            get {
                return ((string)(this["FacebookOAuthKey"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FacebookOAuthSecret {
            get {
                return ((string)(this["FacebookOAuthSecret"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FacebookSiteUrl {
            get {
                return ((string)(this["FacebookSiteUrl"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TwitterOAuthKey {
            get {
                return ((string)(this["TwitterOAuthKey"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TwitterOAuthSecret {
            get {
                return ((string)(this["TwitterOAuthSecret"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTPServerNameToUse {
            get {
                return ((string)(this["SMTPServerNameToUse"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AlwaysAppendOutboundDigitToE164Number {
            get {
                return ((bool)(this["AlwaysAppendOutboundDigitToE164Number"]));
            }
        }
    }
}
