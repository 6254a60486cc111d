namespace BrowserConnector.Properties
{
    /// <summary>
    /// The browser connector's settings (written from their callers: the start, the listener and
    /// the connector page); the program's App.config holds them.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// When true, the global mutex is skipped and only another copy run by the same user counts.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowMultipleSalesforceCTIAdapterInstances
        {
            get { return ((bool)(this["AllowMultipleSalesforceCTIAdapterInstances"])); }
        }

        /// <summary>
        /// The address the listener serves the browser on.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:11000/")]
        public string AdapterUrl
        {
            get { return ((string)(this["AdapterUrl"])); }
        }

        /// <summary>
        /// Milliseconds the adapter waits after the page asks it to exit, or between checks that
        /// the browser is still open, before it exits.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10000")]
        public double AdapterExitWaitTime
        {
            get { return ((double)(this["AdapterExitWaitTime"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PingSessionForLogout
        {
            get { return ((bool)(this["PingSessionForLogout"])); }
        }

        /// <summary>
        /// Milliseconds between two checks that the Salesforce session is still valid.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60000")]
        public double PingSessionTime
        {
            get { return ((double)(this["PingSessionTime"])); }
        }

        /// <summary>
        /// Milliseconds the connector page waits on one request to the listener.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30000")]
        public int XhrTimeout
        {
            get { return ((int)(this["XhrTimeout"])); }
        }
    }
}
