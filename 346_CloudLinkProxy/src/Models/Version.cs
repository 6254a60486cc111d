namespace CloudLinkProxy.Models
{
    /// <summary>
    /// The proxy's own version, as the app header and the User-Agent name it to the cloud.
    /// </summary>
    public static class Version
    {
        public static string ProductVersion => typeof(Version).Assembly.GetName().Version.ToString();

        public static string ServerVersion => jaltaRen.BAL.Settings.Common.ServerVersion;
    }
}
