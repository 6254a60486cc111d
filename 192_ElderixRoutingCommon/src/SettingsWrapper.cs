/*
 * Supplies the MCC connection string from the server settings, or from a process-wide override
 * dictionary once SetOverride is given a non-null one. Passing null restores the server setting.
 */
using jaltaRen.BAL.Settings;
using System.Collections.Generic;

namespace Elderix.Routing.Common
{
    /// <summary>
    /// Settings wrapper for Routing.Common project.
    /// </summary>
    public static class SettingsWrapper
    {
        private static IDictionary<string, string> mSettingsOverride;

        public static void SetOverride(IDictionary<string, string> aSettingsOverride)
        {
            mSettingsOverride = aSettingsOverride;
        }

        public static string GetMCCConnectionString()
        {
			if(mSettingsOverride == null)
			{
				return Server.MCCConnectionString;
			}
			
			return mSettingsOverride["MCCConnectionString"];
        }
    }
}
