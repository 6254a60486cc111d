/*
 * Static defaults for the provider: tracing and strict-mode flags, an empty prefix, one aggregate
 * function name, two schema template names, a type cache left null, and a settings bag.
 */
namespace Lookups
{
	using System;

    /// <summary>
    /// Shared default settings of the provider.
    /// </summary>
    internal class RsbDefaults
    {
        public static bool EnableTracing = false;
        public static bool StrictMode = false;
        public static string DefaultPrefix = "";
        public static string[] AggregateFunctions = new string[] { "COUNT" };
        public static string[] SchemaTemplates = new string[] { "CreateTableSchema.RSB", "CreateQuerySchema.RSB" };
        public static KeyedMap<string, Type> TypeCache = null;
        public static ConfigBag ProviderSettings = new ConfigBag();

        /// <summary>
        /// Field initializers run before this static constructor, so ProviderSettings exists when D
        /// is called on it.
        /// </summary>
        static RsbDefaults() { ProviderSettings.D("EnforcePrimaryKeys=false"); ServiceRegistry.W(new SapQueryItemFactory()); }
    }
}
