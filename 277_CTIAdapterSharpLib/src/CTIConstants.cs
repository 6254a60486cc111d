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

        /// <summary>The client id that the adapter's page sends (no key ships either).</summary>
        public const string CTI_CLIENT_KEY = "";

        /// <summary>The folder, under the user's documents, of the adapter's own logs.</summary>
        public const string ZENVAFENLogs = "ZENVAFENLogs";

        /// <summary>
        /// The application's name and version: the prefix of the user's CustomSetup key paths and
        /// the label set that the save thread asks for; the adapter reports the version.
        /// </summary>
        public const string CTI_APPLICATION_NAME = "CTIConnector";
        public const string CTI_APPLICATION_VERSION = "1.0";

        /// <summary>
        /// The softphone layouts that the searches name: inbound (the fallback), internal (a call
        /// of type 1) and outbound (type 2, searched by the dialled number).
        /// </summary>
        public const int INBOUND_LAYOUT = 0;
        public const int INTERNAL_LAYOUT = 10;
        public const int OUTBOUND_LAYOUT = 20;

        /// <summary>The partner API path under a Salesforce instance, as the browser connector builds it.</summary>
        public const string API_SUBPATH = "/services/Soap/u/23.0";
    }
}
