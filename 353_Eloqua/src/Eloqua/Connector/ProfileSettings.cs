/*
 * Named profiles live in a shared static table whose keys are upper-cased names, each mapped to an
 * inner string-to-string settings map. ForName, or Default with the built-in default name, creates
 * a new instance that points at one inner map, and GetValue, HasValue and GetValues then read from
 * it.
 */
using System;

namespace Eloqua.Connector {
    internal partial class ProfileSettings {
        private static XA<string, XA<string, string>> profiles;
        private XA<string, string> values;
        /// <summary>
        /// A null or empty name returns null; otherwise "Url" and "URL" both look up the key "URL".
        /// </summary>
        public string GetValue(string name) {
            string found = null;
            string key, result;
            bool check = !string.IsNullOrEmpty(name);
            if (!check) {
                result = found;
            } else {
                key = name.ToUpper();
                check = !values.ContainsKey((object)key);
                if (!check) {
                    found = values.i(key);
                }
                result = found;
            }
            return result;
        }
        /// <summary>
        /// True only when GetValue returns non-null, so an empty name gives false.
        /// </summary>
        public bool HasValue(string name) {
            bool present = !(GetValue(name) == null);
            return present;
        }
        public string[] GetValues() {
            XR keys = values.O();
            string[] result = new string[values.k()];
            int index = 0;
            while (keys.om()) {
                result[index++] = (string)keys.ov();
            }
            return result;
        }
        public static ProfileSettings Default() {
            ProfileSettings settings = ForName("Eloqua");
            return settings;
        }
        public static ProfileSettings ForName(string name) {
            string key = name.ToUpper();
            ProfileSettings settings = new ProfileSettings();
            ProfileSettings result;
            // An unknown name still gets a new instance back, but its values field is never
            // assigned; name must not be null, because ToUpper is called on it directly.
            bool missing = !profiles.ContainsKey((object)key);
            if (!missing) {
                settings.values = profiles.i(key);
            }
            result = settings;
            return result;
        }
    }
}
