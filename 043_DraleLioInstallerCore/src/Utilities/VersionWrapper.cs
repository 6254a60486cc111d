using System;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Configuration;

namespace DraleLio.Installer.Core.Utilities
{
    /// <summary>
    /// This class pretty much acts as a passthrough to the jaltaRen VersionUtil class,
    /// with one exception: it allows us to be able to set the settings to be returned,
    /// for the purpose of unit testing.
    /// </summary>
    public class VersionWrapper
    {
        /// <summary>
        /// Static, so one override is shared by every caller until SetOverride is called with null
        /// again.
        /// </summary>
        static IDictionary<string, object> mSettingsOverride;

        /// <summary>
        /// Passing null restores the calls to VersionUtil.
        /// </summary>
        public static void SetOverride(IDictionary<string, object> aSettingsOverride)
        {
            mSettingsOverride = aSettingsOverride;
        }


        public static Version GetCurrentSchemaVersion()
        {
            if (mSettingsOverride == null)
                return VersionUtil.GetCurrentSchemaVersion();
            else
                return (Version)mSettingsOverride["GetCurrentSchemaVersion"];
        }


        /// <summary>
        /// Update current version with provided version information.
        /// </summary>
        /// <param name="currentScriptVersion">The current version of the scripts that have just been executed.</param>
        public static void UpdateCurrentSchemaVersion( Version currentScriptVersion )
        {

            if( mSettingsOverride == null )
                VersionUtil.UpdateCurrentSchemaVersion( currentScriptVersion );
            else
            {
                // Records the last written version under its own key, separate from the value
                // GetCurrentSchemaVersion reads, so an update is not seen by a later read.
                if( mSettingsOverride.ContainsKey( "UpdateCurrentSchemaVersion" ) )
                    mSettingsOverride["UpdateCurrentSchemaVersion"] = currentScriptVersion;
                else
                    mSettingsOverride.Add( "UpdateCurrentSchemaVersion", currentScriptVersion );
            }
        }

    }
}
