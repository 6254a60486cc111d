namespace jaltaRen.Framework.ContactCenterManagement.Properties
{
    /// <summary>
    /// Application settings of this library, read from the applicationSettings section
    /// "jaltaRen.Framework.ContactCenterManagement.Properties.Settings" of the program's config file.
    /// DataSetExecution takes its adapter and bulk copy timeouts (30 s by default) from here.
    /// The other defaults size the RecyclableMemoryStream pool that ServerMessageSerializer uses: 128 KB
    /// blocks, 1 MB large buffers, at most 8 MB a buffer; a pool multiplier of 0 leaves that free
    /// pool unbounded. RTClient waits 30 s for a server acknowledgement; the SIP settings default to no
    /// special device DNs, quiet Freeswitch logging, recovery after 3 command timeouts and 120 event workers.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("131072")]
        public int ServerMessageSerializerBlockSize
        {
            get { return (int)this["ServerMessageSerializerBlockSize"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1048576")]
        public int ServerMessageSerializerLargeBufferMultiple
        {
            get { return (int)this["ServerMessageSerializerLargeBufferMultiple"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int ServerMessageSerializerMaximumBufferSizeMultiplier
        {
            get { return (int)this["ServerMessageSerializerMaximumBufferSizeMultiplier"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ServerMessageSerializerMaximumFreeLargePoolBytesMultiplier
        {
            get { return (int)this["ServerMessageSerializerMaximumFreeLargePoolBytesMultiplier"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ServerMessageSerializerMaximumFreeSmallPoolBytesMultiplier
        {
            get { return (int)this["ServerMessageSerializerMaximumFreeSmallPoolBytesMultiplier"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public string DataAdapterTimeOutInSeconds
        {
            get { return (string)this["DataAdapterTimeOutInSeconds"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int DataSetExecBulkCopyTimeoutSeconds
        {
            get { return (int)this["DataSetExecBulkCopyTimeoutSeconds"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30000")]
        public int RTClientAckTimeOutMilliseconds
        {
            get { return (int)this["RTClientAckTimeOutMilliseconds"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SpecialDeviceDNs
        {
            get { return (string)this["SpecialDeviceDNs"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableFreeswitchVerboseLogging
        {
            get { return (bool)this["EnableFreeswitchVerboseLogging"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int FSRecoveryCmdTimeOutCountThreshold
        {
            get { return (int)this["FSRecoveryCmdTimeOutCountThreshold"]; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120")]
        public int MaxSipEventsThreadWorker
        {
            get { return (int)this["MaxSipEventsThreadWorker"]; }
        }
    }
}
