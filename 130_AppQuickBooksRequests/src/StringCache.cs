/*
 * Partial cache pairing an instance string map with a static, class-wide map of string maps.
 */
using System.IO.Compression;

namespace App.QuickBooks.Requests
{
    internal partial class StringCache
    {
        private static KeyValueMap<string, KeyValueMap<string, string>> sharedMaps;
        private KeyValueMap<string, string> values = new KeyValueMap<string, string>();

        /// <summary>
        /// Private, so only code inside this class can create instances.
        /// </summary>
        private StringCache() { }
    }
}
