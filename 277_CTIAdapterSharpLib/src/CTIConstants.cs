namespace CTIAdapterSharpLib
{
    /// <summary>
    /// Constants shared by the CTI adapter library and the browser connector (written from their
    /// callers; only the members the built files use).
    /// </summary>
    public static class CTIConstants
    {
        /// <summary>
        /// The event log source of the CTI connector; the library's log lines use the same token.
        /// </summary>
        public const string EventLogSourceName = "CTIConnector";

        /// <summary>
        /// The client id sent in the API call options of the browser connector. No partner key
        /// ships with the tree, so none is sent.
        /// </summary>
        public const string BROWSER_CONNECTOR_CTI_CLIENT_KEY = "";
    }
}
