/*
 * Wraps a dictionary key so that a string converted to a key is lowercased on the way in and comes
 * back unchanged on the way out. Equality and hashing use only the stored name. The extension
 * class flattens such a dictionary back to plain string keys.
 */
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public class ImplicitlyLowerCasedKey
    {
        #region Constructors

        /// <summary>
        /// The constructor stores the name as given; only the implicit conversion from string
        /// lowercases it.
        /// </summary>
        public ImplicitlyLowerCasedKey(string name)
        {
            mName = name;
        }

        #endregion

        #region Private Members

        private readonly string mName;

        #endregion

        #region Conversions

        public static implicit operator ImplicitlyLowerCasedKey(string name)
        {
            // ToLower() uses the current culture, and a null string throws here.
            return new ImplicitlyLowerCasedKey(name.ToLower());
        }

        public static implicit operator string(ImplicitlyLowerCasedKey key)
        {
            return key.mName;
        }

        #endregion

        public override string ToString()
        {
            return mName;
        }

        #region [ IEquatable Implementation ]

        public override bool Equals(object obj)
        {
            var other = obj as ImplicitlyLowerCasedKey;
            if (other == null) return false;

            // This comparison is case-sensitive, so a key built through the constructor with
            // "Region" does not equal one converted from "Region".
            return mName == other.mName;
        }

        public override int GetHashCode()
        {
            return mName.GetHashCode();
        }

        #endregion
    }

    public static class ImplicitlyLowerCasedKeyDictionaryExtension
    {
        public static Dictionary<string, object> ToStringKeyDictionary(this IDictionary<ImplicitlyLowerCasedKey, object> dictionary)
        {
            if (dictionary == null) return null;

            // No duplicate string keys can occur, because keys that are distinct in the source
            // already have distinct names.
            return dictionary.ToDictionary(kvp => (string)kvp.Key, kvp => kvp.Value);
        }
    }
}
