/*
 * Static settings shared across the process: two flags, a prefix, column lists, a type map and an
 * OAuth option set, plus registration of a TwitterItemFactory with ProviderRegistry.
 */
using System;

namespace CertStore
{
		internal class ProviderDefaults
		{
				public static bool ForceNewConnection;

				public static bool EnableRetry;

				public static string DefaultPrefix;

				public static string[] ExcludedColumns;

				public static string[] IgnoredColumns;

				public static LookupTable<string, Type> TypeMap;

				public static OptionSet OAuthOptions;

				/// <summary>
				/// The runtime runs this once, before the first static access, so the factory
				/// registration happens at most once per application domain.
				/// </summary>
				static ProviderDefaults()
				{
						ForceNewConnection = false;
						EnableRetry = true;
						DefaultPrefix = "";
						ExcludedColumns = null;
						IgnoredColumns = null;
						TypeMap = null;
						OAuthOptions = new OptionSet();
						OAuthOptions.G("UseOAuth=*");
						OAuthOptions.G("XAuthProperties=User,Password");
						OAuthOptions.G("HasEmbeddedOAuthToken=True");
						ProviderRegistry.H(new TwitterItemFactory());
				}
		}
}
