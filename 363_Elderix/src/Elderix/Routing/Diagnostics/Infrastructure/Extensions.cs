/*
 * Reflection and AppDomain helpers. GetBaseDirectory prefers the domain's private bin path and
 * otherwise falls back to the current domain's base directory, which CommandManager's shorter
 * constructors pass as the MEF search folder.
 */
using System;

namespace Elderix.Routing.Diagnostics.Infrastructure
{
    public static class Extensions
    {
        public static bool HasAttribute(this Type t, Type attribute)
        {
            return t.GetCustomAttributes(attribute, true).Length > 0;
        }

        public static string GetBaseDirectory(this AppDomain domain)
        {
            var path = domain.SetupInformation.PrivateBinPath;
            if (string.IsNullOrEmpty(path))
            {
                path = AppDomain.CurrentDomain.BaseDirectory;
            }
            return path;
        }
    }
}
