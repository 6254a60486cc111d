/*
 * Looks up strings by ID in the "jaltaRen.export-strings" resource set of the executing assembly,
 * and creates the shared ResourceManager on first use. Both public overloads convert the ID with
 * ToString and call the same lookup, so the int 3 and the string "3" read the same key.
 */
using System;
using System.Text;

namespace jaltaRen.Helpers.DevExpressGridView
{
    using System.Reflection;
    using System.Resources;
    using jaltaRen.Framework.Common.Logging;

    class ExportCommon
    {
        private static ResourceManager s_rm;

        public static string getString(string stringID)
        {
            return getResourceString(stringID);
        }

        public static string getString(int stringID)
        {
            return getResourceString(stringID);
        }

        private static string getResourceString(object stringID)
        {
            string s = string.Empty;
            try
            {
                if (s_rm == null)
                {
                    s_rm = new System.Resources.ResourceManager("jaltaRen.export-strings", Assembly.GetExecutingAssembly());
                }
                // A missing or empty entry returns the "????????" placeholder instead of null, and
                // so does any exception, which is logged first.
                s = s_rm.GetString(stringID.ToString());

                if (string.IsNullOrEmpty(s))
                {
                    s = "????????";
                }
            }
            catch (System.Exception e)
            {
                Logger.Log(Level.ERROR, "Error getting string from resources. {0} {1}", e.Message, e.StackTrace);
                s = "????????";
            }
            return s;
        }
    }
}
