/*
 * Looks up resource strings and maps a display value back to the resource keys whose en-US text
 * equals it, so that value can be read again in the current culture. GetKeysForValue scans a
 * manager's en-US resource set for a value and caches the matching keys per manager under a lock.
 * GetTranslatedString takes the first such key and returns its text, falling back to the input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    public static class ResourceUtil
    {
        public static bool DoesResourceStringExist(string resourceStringName)
        {
            try
            {
                // Any exception from the lookup, including one for a null name, counts as not
                // found.
                return Properties.Resources.ResourceManager.GetString(resourceStringName) != null;
            }
            catch
            {
                return false;
            }
        }

        private static readonly IDictionary<ResourceManager, ListMap<string, string>> mResourceCache =
            new Dictionary<ResourceManager, ListMap<string, string>>();

        public static IList<string> GetKeysForValue(this ResourceManager resourceManager, string value)
        {
            lock (mResourceCache)
            {
                ListMap<string, string> values;
                if (!mResourceCache.TryGetValue(resourceManager, out values))
                {
                    mResourceCache.Add(resourceManager, values = new ListMap<string, string>());
                }

                if (!values.ContainsKey(value))
                {
                    // When no entry matches, nothing is added, so the value stays uncached and
                    // every later call scans the resource set again.
                    CacheKeysForValue(resourceManager, values, value);
                }

                return values[value];
            }
        }

        public static string GetTranslatedString(this ResourceManager resourceManager, string resourceStringName)
        {
            try
            {
                // If key QueueLabel has the en-US text "Queue", the input "Queue" returns
                // QueueLabel's text in the current UI culture; with no match or any exception, the
                // input comes back unchanged.
                string translatedString = (GetKeysForValue(resourceManager, resourceStringName)).FirstOrDefault();
                if (translatedString != null)
                {
                    translatedString = resourceManager.GetString(translatedString);
                }

                return translatedString ?? resourceStringName;
            }
            catch (Exception)
            {
                return resourceStringName;
            }
        }

        private static void CacheKeysForValue(ResourceManager resourceManager, ListMap<string, string> listMap, string value)
        {
            // Matching uses object.Equals, so only exact, case-sensitive string values count.
            resourceManager.GetResourceSet(new CultureInfo("en-US"), true, true)
                .OfType<DictionaryEntry>()
                .Where(entry => Equals(value, entry.Value))
                .ForEach(entry => listMap.Add(value, entry.Key.ToString()));
        }
    }
}
