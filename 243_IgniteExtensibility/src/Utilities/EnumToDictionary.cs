/*
 * Turns enum values into localized display text, using each value's name as a key into the
 * assembly's resources for the current UI culture. Each method tries the resource set, then the
 * ResourceManager directly, and then returns a fixed resource text.
 */
using System.Collections;
using System.Globalization;
using System.Linq;


namespace Ignite.Extensibility.Utilities
{
    using Ignite.Extensibility.Properties;
    public static class EnumToDictionary
    {
        public static string GetMediaMetaStateString(UI.UniversalResources.MediaMetaState state)
        {
            // Parent cultures are tried when the set is loaded, and the first entry whose key
            // equals the enum name wins.
            var entries = Resources.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true).Cast<DictionaryEntry>();
            foreach (var entry in entries.Where(entry => (entry.Key as string) == state.ToString()))
                return entry.Value.ToString();
            var fallback = Resources.ResourceManager.GetObject(state.ToString(), CultureInfo.CurrentUICulture);
            if (fallback != null)
                return fallback.ToString();
            return Resources.Unknown;
        }

        public static string GetSystemMediaTypeString(UI.UniversalResources.SystemMediaType type)
        {
            var entries = Resources.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true).Cast<DictionaryEntry>();
            foreach (var entry in entries.Where(entry => (entry.Key as string) == type.ToString()))
                return entry.Value.ToString();
            var fallback = Resources.ResourceManager.GetObject(type.ToString(), CultureInfo.CurrentUICulture);
            if (fallback != null)
                return fallback.ToString();
            // An unmatched media type yields the None text, whereas an unmatched media state
            // yields Unknown.
            return Resources.None;
        }
    }
}
