/*
 * Reads named values either from an ExpandoObject, through its string-keyed dictionary view, or
 * from any other object, through reflection on its public properties. When the source is null, the
 * name is absent or the read fails, it falls back to a default the caller supplies.
 */
using System;
using System.Dynamic;
using System.Collections.Generic;
using System.Linq;

using jaltaRen.Framework.Common.Logging;

namespace Ignite.Extensibility.Utilities
{
    public static class DynamicExtensions
    {
        public static T GetProperty<T>(this object source, string name, T defaultValue)
        {
            try
            {
                if (source == null)
                    return defaultValue;

                if (source is ExpandoObject)
                {
                    var expando = source as IDictionary<string, object>;
                    if (expando == null)
                        return defaultValue;

                    // If the stored value is not a T, the cast throws, and the catch logs the
                    // error and returns the default.
                    return expando.ContainsKey(name) == false ? defaultValue : (T)expando[name];
                }

                if (source.GetType().GetProperty(name) == null)
                    return defaultValue;

                return (T)source.GetType().GetProperty(name).GetValue(source, null);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error getting property for dynamic extension: {0}", e);
            }

            return defaultValue;
        }

        public static bool HasProperty(this object source, string name)
        {
            if (source == null)
                return false;

            // Unlike GetProperty, this does not see members added to an ExpandoObject, because it
            // only checks reflected property names.
            return source.GetType().GetProperties().Any(p => p.Name == name);
        }
    }
}
