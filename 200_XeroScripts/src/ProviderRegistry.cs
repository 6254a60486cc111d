/*
 * Static registry whose static constructor runs once, before any member is first used. It calls
 * TR.O, records the two UseOAuth settings and maps three upper-case type keys to XeroProcedure,
 * OAuthProcedure and StoredProcedure.
 */
using System;

namespace Xero.Scripts
{
    internal class ProviderRegistry
    {
		public static bool IsInitialized = false;
		public static bool IsConfigured = false;
		public static string[] UnsupportedKeys = null;
		public static string[] DefaultKeys = null;
		public static Registry<string, Type> TypeMap = new Registry<string, Type>();
		public static Registry<string, Type> TypeAliases = null;
		public static DT Settings = new DT();

		static ProviderRegistry()
        {
			TR.O(new kDf());

			//Set up the mandatory controls and defaults.
			Settings.S("UseOAuth=*");
			Settings.S("UseOAuthForSchemaQuery=false");

            TypeMap.s("MELMETRO.XEROADOOPS.XERO", typeof(XeroProcedure));
            TypeMap.s("MELMETRO.XEROADOOPS.OAUTH", typeof(OAuthProcedure));
            TypeMap.s("MELMETRO.XEROADOOPS.STOREDPROCEDURES", typeof(StoredProcedure));
        }
	}
}
