namespace DalvoRia
{
    /// <summary>
    /// Settings of the site's calls to the enterprise's services.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// How long a page waits for a service's answer (the management page's licence download
        /// gives up "after 30 seconds").
        /// </summary>
        public const int DefaultResponseTimeoutMilliseconds = 30000;
    }
}
