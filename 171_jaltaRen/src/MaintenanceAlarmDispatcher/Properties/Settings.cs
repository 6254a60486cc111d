namespace jaltaRen.MaintenanceAlarmDispatcher.Properties
{
    /// <summary>
    /// The maintenance and alarm dispatcher's application settings (retry and fetch intervals,
    /// Elasticsearch maintenance limits, the redist packer's process name); the program's
    /// App.config may override each default under its name.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("00:00:30")]
        public global::System.TimeSpan ConfigFetchInterval => (global::System.TimeSpan)this["ConfigFetchInterval"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("00:00:30")]
        public global::System.TimeSpan LoginRetryInterval => (global::System.TimeSpan)this["LoginRetryInterval"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("DraleLio.RedistPacker")]
        public string RedistPackerApplicationName => (string)this["RedistPackerApplicationName"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("True")]
        public bool ExpungeCaseIndices => (bool)this["ExpungeCaseIndices"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("True")]
        public bool ExpungeMessageIndices => (bool)this["ExpungeMessageIndices"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("True")]
        public bool ExpungeVoiceIndices => (bool)this["ExpungeVoiceIndices"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("02:00:00")]
        public global::System.TimeSpan MaxRuntimeForElasticExpungeTask => (global::System.TimeSpan)this["MaxRuntimeForElasticExpungeTask"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("7")]
        public int MaxNumberOfSnapshotsToKeep_Days => (int)this["MaxNumberOfSnapshotsToKeep_Days"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("3")]
        public int MaxNumberOfSnapshotsToKeep_Months => (int)this["MaxNumberOfSnapshotsToKeep_Months"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("3")]
        public int MaxNumberOfIndicesToKeepInSearchAlias => (int)this["MaxNumberOfIndicesToKeepInSearchAlias"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("3")]
        public int MaxNumberOfCaseIndicesToKeepInSearchAlias => (int)this["MaxNumberOfCaseIndicesToKeepInSearchAlias"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("12")]
        public int MaxNumberOfIndicesToRemoveFromSearchAlias => (int)this["MaxNumberOfIndicesToRemoveFromSearchAlias"];
    }
}
