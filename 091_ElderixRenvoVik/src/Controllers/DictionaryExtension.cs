/*
 * Casts each key of a string-keyed dictionary to ImplicitlyLowerCasedKey and keeps its value,
 * returning null for a null input.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System.Collections.Generic;
using System.Linq;

namespace Elderix.RenvoVik.Controllers
{
    internal static class DictionaryExtension
    {
        public static IDictionary<ImplicitlyLowerCasedKey, object> ToImplicityLowerCasedKeyDictionary(this IDictionary<string, object> dictionary)
        {
            if (dictionary == null)
            {
                return null;
            }
            // ToDictionary throws if two converted keys compare equal.
            return dictionary.ToDictionary(kvp => (ImplicitlyLowerCasedKey)kvp.Key, kvp =>  kvp.Value );
        }

    }
}
