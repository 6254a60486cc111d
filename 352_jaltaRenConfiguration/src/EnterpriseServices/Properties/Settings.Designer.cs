namespace jaltaRen.Configuration.EnterpriseServices.Properties {
    
    /// <summary>
    /// The enterprise services' application settings (section
    /// jaltaRen.Configuration.EnterpriseServices.Properties.Settings of the host's config): the
    /// data migration's command timeout, page size (0 moves each table in one piece) and the tables
    /// it skips; the SOAP compression defaults; the client's re-register intervals and WCF operation
    /// timeout; where support packages are kept; whether the data set cache skips its files on disk.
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
        public bool DisableDSCache {
            get {
                return ((bool)(this["DisableDSCache"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int DataMigrationCommandTimeOut {
            get {
                return ((int)(this["DataMigrationCommandTimeOut"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int NumberofRowsToMigrateataTime {
            get {
                return ((int)(this["NumberofRowsToMigrateataTime"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection DataMigrationExclusionList {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["DataMigrationExclusionList"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("GZip")]
        public string CompressionMode {
            get {
                return ((string)(this["CompressionMode"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Fast")]
        public string CompressionLevel {
            get {
                return ((string)(this["CompressionLevel"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int ReRegisterAfterFaultIntervalSeconds {
            get {
                return ((int)(this["ReRegisterAfterFaultIntervalSeconds"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("595")]
        public int ReRegisterDefaultMaxIntervalSeconds {
            get {
                return ((int)(this["ReRegisterDefaultMaxIntervalSeconds"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan DefaultClientWCFOperationalTimeout {
            get {
                return ((global::System.TimeSpan)(this["DefaultClientWCFOperationalTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool isPackageStoredInBackupFilePath {
            get {
                return ((bool)(this["isPackageStoredInBackupFilePath"]));
            }
        }
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int HowManySyncReportsGoInSupportPackage {
            get {
                return ((int)(this["HowManySyncReportsGoInSupportPackage"]));
            }
        }
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("808")]
        public int WCFTcpPort {
            get {
                return ((int)(this["WCFTcpPort"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8090")]
        public int CallRecorderServicePort {
            get {
                return ((int)(this["CallRecorderServicePort"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan CallRecorderServiceOperationTimeout {
            get {
                return ((global::System.TimeSpan)(this["CallRecorderServiceOperationTimeout"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:10:00")]
        public global::System.TimeSpan CreateSupportPackageTimeout {
            get {
                return ((global::System.TimeSpan)(this["CreateSupportPackageTimeout"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan MessagingServiceFireEventOperationTimeout {
            get {
                return ((global::System.TimeSpan)(this["MessagingServiceFireEventOperationTimeout"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan MessagingServiceSendMessageOperationTimeout {
            get {
                return ((global::System.TimeSpan)(this["MessagingServiceSendMessageOperationTimeout"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan MessagingServicePingOperationTimeout {
            get {
                return ((global::System.TimeSpan)(this["MessagingServicePingOperationTimeout"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan MessagingServiceCallbackOperationTimeout {
            get {
                return ((global::System.TimeSpan)(this["MessagingServiceCallbackOperationTimeout"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2147483647")]
        public int MessagingServiceWCFNullTransportMaxConcurrentCalls {
            get {
                return ((int)(this["MessagingServiceWCFNullTransportMaxConcurrentCalls"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2147483647")]
        public int MessagingServiceWCFNullTransportMaxConcurrentSessions {
            get {
                return ((int)(this["MessagingServiceWCFNullTransportMaxConcurrentSessions"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2147483647")]
        public int MessagingServiceWCFNullTransportMaxConcurrentInstances {
            get {
                return ((int)(this["MessagingServiceWCFNullTransportMaxConcurrentInstances"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int RemoteEventThrottleBatchSize {
            get {
                return ((int)(this["RemoteEventThrottleBatchSize"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int RemoteEventThrottleMinThreshold {
            get {
                return ((int)(this["RemoteEventThrottleMinThreshold"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int RemoteEventThrottleMaxThreshold {
            get {
                return ((int)(this["RemoteEventThrottleMaxThreshold"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan SyncFailureRetryInterval {
            get {
                return ((global::System.TimeSpan)(this["SyncFailureRetryInterval"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ByPassDSFilters {
            get {
                return ((bool)(this["ByPassDSFilters"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int ConfigChangedEventMinThresholdSeconds {
            get {
                return ((int)(this["ConfigChangedEventMinThresholdSeconds"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.00:00:00")]
        public global::System.TimeSpan LastSyncExpiryTime {
            get {
                return ((global::System.TimeSpan)(this["LastSyncExpiryTime"]));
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
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OverrideBackupRestorerLocation {
            get {
                return ((string)(this["OverrideBackupRestorerLocation"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SendSyncDeltasInBinary {
            get {
                return ((bool)(this["SendSyncDeltasInBinary"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DeserializeSyncDataSets {
            get {
                return ((bool)(this["DeserializeSyncDataSets"]));
            }
        }
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan LoginRetryWait {
            get {
                return ((global::System.TimeSpan)(this["LoginRetryWait"]));
            }
        }
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:05:00")]
        public global::System.TimeSpan AuthTokenRefreshInterval {
            get {
                return ((global::System.TimeSpan)(this["AuthTokenRefreshInterval"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:30")]
        public global::System.TimeSpan AuthTokenRefreshIntervalAfterNoPreviousResponse {
            get {
                return ((global::System.TimeSpan)(this["AuthTokenRefreshIntervalAfterNoPreviousResponse"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600")]
        public int ReportingCommandTimeout {
            get {
                return ((int)(this["ReportingCommandTimeout"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LicensingInternetTimeServerCheckEnabled {
            get {
                return ((bool)(this["LicensingInternetTimeServerCheckEnabled"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int ServiceThrottlingBehaviorMaxConcurrentCalls {
            get {
                return ((int)(this["ServiceThrottlingBehaviorMaxConcurrentCalls"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.\\SQLEXPRESS;Initial Catalog=master;Integrated Security=True")]
        public string DefaultSQLExpressString {
            get {
                return ((string)(this["DefaultSQLExpressString"]));
            }
        }
    }
}
