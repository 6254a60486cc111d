namespace jaltaRen.Framework.ContactCenterManagement.Properties
{
    /// <summary>
    /// Application settings of this library, read from the applicationSettings section
    /// "jaltaRen.Framework.ContactCenterManagement.Properties.Settings" of the program's config file.
    /// The defaults size the RecyclableMemoryStream pool that ServerMessageSerializer uses: 128 KB
    /// blocks, 1 MB large buffers, at most 8 MB a buffer; a pool multiplier of 0 leaves that free
    /// pool unbounded.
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
    }
}
