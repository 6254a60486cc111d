namespace ConfigService.Properties
{
    /// <summary>
    /// The configuration service's application settings: the bindings its standard WCF hosts
    /// offer, whether every performance counter category is removed before its counters are made,
    /// and the wait between memory traces; the program's App.config may override each default.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("NetNamedPipeBinding, NetTcpBinding")]
        public global::jaltaRen.Framework.Common.WCF.WCFBinding WCFEndPointBindings => (global::jaltaRen.Framework.Common.WCF.WCFBinding)this["WCFEndPointBindings"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("False")]
        public bool DeleteAllPerformanceCounterCategoriesBeforeCreating => (bool)this["DeleteAllPerformanceCounterCategoriesBeforeCreating"];

        [global::System.Configuration.ApplicationScopedSetting, global::System.Configuration.DefaultSettingValue("00:01:00")]
        public global::System.TimeSpan MemoryTraceLoggingInterval => (global::System.TimeSpan)this["MemoryTraceLoggingInterval"];
    }
}
