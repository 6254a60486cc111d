/*
 * Supplies the app name and version and registers them with JalreNo.Config as app header info; the
 * name falls back to a fixed default when unset or empty.
 */
namespace CloudLinkProxy.Models
{
    public static class AppHeader
    {
        private static string mAppName;
        public static string AppName { 
            get => string.IsNullOrEmpty(mAppName) ? (mAppName = "miccb-cloudlinkproxy") : mAppName;
            set => mAppName = value;
        }
        public static string AppVersion => Version.ProductVersion;

        public static void Add()
        {
            // AppName is read first for the prefix, which fills mAppName, so the name read from
            // mAppName below already holds the default.
            JalreNo.Config.appInfo = new JalreNo.AppInfo(new JalreNo.AppInfoData
            {
                enableAppHeader = true,
                correlationIdPrefix = AppName,
                app = new JalreNo.NamedVersion
                {
                    name = mAppName,
                    version = AppVersion
                }
            });
        }
    }
}
