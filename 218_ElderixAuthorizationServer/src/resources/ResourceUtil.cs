/*
 * Builds a string table for one language by layering that culture's resource strings over the
 * en-US strings. Keys missing in the requested language fall back to English.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Linq;
using System.Collections;
using System;

namespace Elderix.AuthorizationServer.resources
{
    using Elderix.AuthorizationServer.Properties;
    public static class ResourceUtil
    {
        /// <summary>
        /// languageCode must be a culture name that CultureInfo accepts, or its constructor throws.
        /// Only values from the requested language's set have double quotes escaped, so a value
        /// such as say "hi" becomes say \"hi\". English fallback values keep their quotes
        /// unescaped.
        /// </summary>
        public static Dictionary<string, string> GetResourceDictionary(string languageCode)
        {
            // Get the dictionary of resources based on the given language
            // Escape any quotes
            var customizedDictionary = Resources
                .ResourceManager
                .GetResourceSet(new CultureInfo(languageCode), true, true)
                .Cast<DictionaryEntry>()
                .ToDictionary(
                entry => entry.Key.ToString(),
                entry => entry.Value.ToString().Replace("\"", "\\\""));

            // Get the default English dictionary
            var dictionary = Resources
                .ResourceManager
                .GetResourceSet(new CultureInfo("en-US"), true, true)
                .Cast<DictionaryEntry>()
                .ToDictionary(
                entry => entry.Key.ToString(),
                entry => entry.Value.ToString());
            // Merge the dictionary for the requested language over the default dictionary
            foreach (KeyValuePair<String, String> item in customizedDictionary)
            {
                if (customizedDictionary.ContainsKey(item.Key))
                {
                    // Keys found only in the requested language are added, and keys present in
                    // both take the requested language's escaped value.
                    dictionary[item.Key] = customizedDictionary[item.Key];
                }
            }
            return dictionary;
        }
    }
}
