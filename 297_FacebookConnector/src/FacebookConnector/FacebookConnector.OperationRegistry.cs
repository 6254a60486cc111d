using FacebookConnector;
namespace FacebookConnector
{
    // Summary:
    //     Main class for the FacebookOps DataProvider.
    internal class OperationRegistry
    {
        public static bool DebugMode;
        public static bool AllowCaching;

        public static string ProductName;
        public static string[] OAuthScopes;
        // Summary:
        //     RSB files to import when the class is loaded.
        public static string[] SchemaFiles;

        // Summary:
        //     Lookup representing all operation classes belonging to the provider.
        public static KeyValueMap<string, System.Type> OperationTypes;
        public static KeyValueMap<string, System.Type> FallbackOperationTypes;

        // Summary:
        //     A set of default properties that are passed to all client connections.
        public static Gj ConnectionSettings;

        /// <summary>
        /// Runs once per application domain before any member is used, so these maps and settings
        /// are shared by all connections.
        /// </summary>
        static OperationRegistry() {
            DebugMode = false;
            AllowCaching = true;
            ProductName = "";
            OAuthScopes = null;
            string[] sourceArray3 = new string[1];
            sourceArray3[0] = "CreateInsightSchema.RSB";
            // This one schema file is imported when the class loads.
            SchemaFiles = sourceArray3;
            OperationTypes = new KeyValueMap<string, System.Type>();
            FallbackOperationTypes = null;
            ConnectionSettings = new Gj();

            // The filter builder factory is registered before any operation can be looked up.
            Pj.V(new FilterBuilderFactory());
            // These defaults are added to every client connection: OAuth with any value and an
            // embedded token.
            ConnectionSettings.H("UseOAuth=*");
            ConnectionSettings.H("HasEmbeddedOAuthToken=True");

            // map the operators to specific operations
            OperationTypes.Eb("MELMETRO.FACEBOOKADOOPS.OPERATION", typeof(FacebookOperation));
            // Keys are operator names in upper case; each maps one operator to the class run for
            // it, and a second entry with the same key is not expected.
            OperationTypes.Eb("MELMETRO.FACEBOOKADOOPS.INSERTOPERATION", typeof(InsertOperation));
            OperationTypes.Eb("MELMETRO.FACEBOOKADOOPS.CREATEINSIGHTSCHEMA", typeof(InsightSchemaGenerator));
            OperationTypes.Eb("MELMETRO.FACEBOOKADOOPS.GETACCESSTOKEN", typeof(FacebookTokenOperation));
            OperationTypes.Eb("MELMETRO.FACEBOOKADOOPS.GETUSERAUTHORIZATIONURL", typeof(AuthUrlOperation));
            OperationTypes.Eb("MELMETRO.FACEBOOKADOOPS.UPDATEOPERATION", typeof(UpdateOperation));
            OperationTypes.Eb("MELMETRO.FACEBOOKADOOPS.TESTCONNECTION", typeof(TestConnectionOperation));
        }
    }

}
