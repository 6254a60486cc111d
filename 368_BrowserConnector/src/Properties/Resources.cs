namespace BrowserConnector.Properties
{
    /// <summary>
    /// The browser connector's strings and the warning image (Resources.resx, embedded as
    /// BrowserConnector.Properties.Resources).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("BrowserConnector.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string MsgMultipleAdapterProcessError
        {
            get { return ResourceManager.GetString("MsgMultipleAdapterProcessError", Culture); }
        }

        /// <summary>
        /// {0} is the wait in minutes, {1} the adapter's major version.
        /// </summary>
        internal static string MsgSFconnectTimerExpired
        {
            get { return ResourceManager.GetString("MsgSFconnectTimerExpired", Culture); }
        }

        internal static global::System.Drawing.Bitmap Warning
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Warning", Culture))); }
        }
    }
}
