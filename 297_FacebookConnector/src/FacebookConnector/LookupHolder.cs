/*
 * Partial class holding a nested map shared by all instances and a string map for each instance.
 */
using System.IO.Compression;
using System.Data.Common;
using App.QuickBooks.Requests;

namespace FacebookConnector {
    internal partial class LookupHolder {
        private static KeyValueMap<string, KeyValueMap<string, string>> nestedLookups;
        private KeyValueMap<string, string> stringLookup = new KeyValueMap<string, string>();

        /// <summary>
        /// Private, so only code inside the class can create instances.
        /// </summary>
        private LookupHolder() { }
    }
}
