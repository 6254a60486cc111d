/*
 * Static facade through which settings are read and written. It switches the source as a whole
 * between the jaltaRen.BAL.Settings groups and a string dictionary supplied by SetOverride. Every
 * property checks the single static field on each call, so SetOverride must run before any read
 * that should see the dictionary. In override mode every value is kept as text: booleans go
 * through Convert.ToBoolean and ports through int.Parse on read, and setters write ToString output
 * back. The two updater file paths are derived from other settings in BAL mode but are stored
 * directly when overridden.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL;
using Settings = jaltaRen.BAL.Settings;

namespace jaltaRen.Installations
{
    /// <summary>
    /// Every setting comes either from jaltaRen.BAL.Settings or, once SetOverride is given a
    /// dictionary, from that dictionary alone. There is no per-key fallback: a key missing from the
    /// override throws KeyNotFoundException.
    /// </summary>
    public static class SettingsWrapper
    {
        /// <summary>
        /// Shared by every property; null selects the BAL settings. The reference is stored as
        /// given, so setters in override mode write into the caller's own dictionary and the caller
        /// sees those changes.
        /// </summary>
        static System.Collections.Generic.IDictionary<string, string> mSettingsOverride = null;

        /// <summary>
        /// Passing null returns all properties to the BAL settings. A new dictionary is not merged
        /// with the previous one; it simply replaces it.
        /// </summary>
        public static void SetOverride(IDictionary<string, string> aSettingsOverride)
        {
            mSettingsOverride = aSettingsOverride;
        }

        public static string GetInstallDir()
        {
            if (mSettingsOverride == null) {
                // Read from the Server group rather than Common, and exposed as a method with no
                // setter.
                return jaltaRen.BAL.Settings.Server.InstallDir;
            }
            return mSettingsOverride["InstallDir"];
        }

        public static bool ClientAutoUpdate
        {
            get
            {
                if (mSettingsOverride == null) {
                    return jaltaRen.BAL.Settings.Common.ClientAutoUpdate;
                }
                // Convert.ToBoolean accepts "True" or "False" in any letter case and throws
                // FormatException for other text such as "1". A null entry gives false.
                return Convert.ToBoolean(mSettingsOverride["ClientAutoUpdate"]);
            }
            set
            {
                if (mSettingsOverride != null) {
                    // Stores "True" or "False", which the getter parses back, so a set followed by
                    // a get round-trips.
                    mSettingsOverride["ClientAutoUpdate"] = value.ToString();
                } else {
                    jaltaRen.BAL.Settings.Common.ClientAutoUpdate = value;
                }
            }
        }

        public static string ProductVersion
        {
            get
            {
                if (mSettingsOverride == null) {
                    return jaltaRen.BAL.Settings.Common.ProductVersion;
                }
                return mSettingsOverride["ProductVersion"];
            }
            set
            {
                if (mSettingsOverride != null) {
                    // Stored verbatim; the version text gets no format check in either mode.
                    mSettingsOverride["ProductVersion"] = value;
                } else {
                    jaltaRen.BAL.Settings.Common.ProductVersion = value;
                }
            }
        }

        public static string ServicePackLevel
        {
            get
            {
                if (mSettingsOverride == null) {
                    return jaltaRen.BAL.Settings.Common.ServicePackLevel;
                }
                return mSettingsOverride["ServicePackLevel"];
            }
            set
            {
                if (mSettingsOverride != null) {
                    // In BAL mode the assignment is dropped without error, unlike the updater path
                    // setters, which throw.
                    mSettingsOverride["ServicePackLevel"] = value;
                    // else there is no Setter on ServicePackLevel.
                }
            }
        }

        public static string ServerVersion
        {
            get
            {
                if (mSettingsOverride == null) {
                    return jaltaRen.BAL.Settings.Common.ServerVersion;
                }
                return mSettingsOverride["ServerVersion"];
            }
            set
            {
                if (mSettingsOverride != null) {
                    mSettingsOverride["ServerVersion"] = value;
                } else {
                    jaltaRen.BAL.Settings.Common.ServerVersion = value;
                }
            }
        }

        public static string EnterpriseIPAddress
        {
            get
            {
                if (mSettingsOverride == null) {
                    return jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;
                }
                // Returned as text with no parsing, so an override may hold any string.
                return mSettingsOverride["EnterpriseIPAddress"];
            }
            set
            {
                if (mSettingsOverride != null) {
                    mSettingsOverride["EnterpriseIPAddress"] = value;
                } else {
                    jaltaRen.BAL.Settings.Common.EnterpriseIPAddress = value;
                }
            }
        }

        public static string UpdaterConfigFilePath
        {
            get
            {
                if (mSettingsOverride == null) {
                    // A GCP instance with the remote server installed fetches from
                    // UpdaterSourceUrl; if either flag is false, the enterprise services URL is
                    // used. The base is joined by plain concatenation, so a trailing slash on it
                    // appears twice in the result.
                    if (Settings.Common.GCPInstance && Settings.RemoteServer.Installed) {
                        return Settings.Common.UpdaterSourceUrl + "/ccmweb/applications/UpdaterConfiguration.xml";
                    }
                    // EnterpriseServicesUrl is read through this class, which is in BAL mode here
                    // because the override is null.
                    return EnterpriseServicesUrl + "/ccmweb/applications/UpdaterConfiguration.xml";
                }
                // When overridden, the full path is taken as is and is not rebuilt from the
                // override's URL keys.
                return mSettingsOverride["UpdaterConfigFilePath"];
            }
            set
            {
                if (mSettingsOverride == null) {
                    // Assignment works only in override mode; in BAL mode it always throws.
                    throw new Exception("There is no Setter on UpdaterConfigFilePath.  This setter is used purely for unit tests.");
                }
                mSettingsOverride["UpdaterConfigFilePath"] = value;
            }
        }

        public static string UpdaterBlockedFilePath
        {
            get
            {
                if (mSettingsOverride == null) {
                    // Uses the same base choice as UpdaterConfigFilePath, so in BAL mode both
                    // files come from the same folder.
                    if (Settings.Common.GCPInstance && Settings.RemoteServer.Installed) {
                        return Settings.Common.UpdaterSourceUrl + "/ccmweb/applications/Updaters.blocked";
                    }
                    return EnterpriseServicesUrl + "/ccmweb/applications/Updaters.blocked";
                }
                return mSettingsOverride["UpdaterBlockedFilePath"];
            }
            set
            {
                if (mSettingsOverride == null) {
                    throw new Exception("There is no Setter on UpdaterBlockedFilePath.  This setter is used purely for unit tests.");
                }
                mSettingsOverride["UpdaterBlockedFilePath"] = value;
            }
        }

        /// <summary>
        /// Read-only here: in override mode the value can be changed only through the dictionary
        /// itself.
        /// </summary>
        public static string EnterpriseServicesUrl
        {
            get
            {
                if (mSettingsOverride == null) {
                    return jaltaRen.BAL.Settings.Common.EnterpriseServicesUrl;
                }
                return mSettingsOverride["EnterpriseServicesUrl"];
            }
        }

        public static bool SSL
        {
            get
            {
                if (mSettingsOverride == null) {
                    return jaltaRen.BAL.Settings.Common.SSL;
                }
                // Parsed like ClientAutoUpdate, so an entry of "yes" or "1" throws FormatException
                // rather than reading as true.
                return Convert.ToBoolean(mSettingsOverride["SSL"]);
            }
            set
            {
                if (mSettingsOverride != null) {
                    mSettingsOverride["SSL"] = value.ToString();
                } else {
                    jaltaRen.BAL.Settings.Common.SSL = value;
                }
            }
        }

        public static int CloudLinkGatewayListeningPortYSE
        {
            get
            {
                if (mSettingsOverride == null) {
                    return jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortYSE;
                }
                // int.Parse reads the stored text with the current culture. Non-numeric text
                // throws FormatException, null throws ArgumentNullException, and values beyond
                // Int32 range throw OverflowException.
                return int.Parse(mSettingsOverride["CloudLinkGatewayListeningPortYSE"]);
            }
            set
            {
                if (mSettingsOverride != null) {
                    // Stores the decimal text: for example, 8080 becomes "8080", which the getter
                    // parses back to 8080.
                    mSettingsOverride["CloudLinkGatewayListeningPortYSE"] = value.ToString();
                } else {
                    jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortYSE = value;
                }
            }
        }

        public static int CloudLinkGatewayListeningPortCCC
        {
            get
            {
                if (mSettingsOverride == null) {
                    return jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortCCC;
                }
                // Same parsing and failure rules as the YSE port. Each port needs its own key in
                // the override dictionary, so a dictionary holding only some of them makes the
                // rest throw on read.
                return int.Parse(mSettingsOverride["CloudLinkGatewayListeningPortCCC"]);
            }
            set
            {
                if (mSettingsOverride != null) {
                    mSettingsOverride["CloudLinkGatewayListeningPortCCC"] = value.ToString();
                } else {
                    jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortCCC = value;
                }
            }
        }

        public static int CloudLinkGatewayListeningPortFLEX
        {
            get
            {
                if (mSettingsOverride == null) {
                    return jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortFLEX;
                }
                // Same int.Parse round-trip as the YSE port.
                return int.Parse(mSettingsOverride["CloudLinkGatewayListeningPortFLEX"]);
            }
            set
            {
                if (mSettingsOverride != null) {
                    mSettingsOverride["CloudLinkGatewayListeningPortFLEX"] = value.ToString();
                } else {
                    jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortFLEX = value;
                }
            }
        }

        public static int CloudLinkGatewayListeningPortWFS
        {
            get
            {
                if (mSettingsOverride == null) {
                    return jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortWFS;
                }
                return int.Parse(mSettingsOverride["CloudLinkGatewayListeningPortWFS"]);
            }
            set
            {
                if (mSettingsOverride != null) {
                    mSettingsOverride["CloudLinkGatewayListeningPortWFS"] = value.ToString();
                } else {
                    jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortWFS = value;
                }
            }
        }

        public static int CloudLinkGatewayListeningPortInspectors
        {
            get
            {
                if (mSettingsOverride == null) {
                    return jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortInspectors;
                }
                // Same round-trip rules; a negative value set here is stored as, for example, "-1"
                // and read back unchanged.
                return int.Parse(mSettingsOverride["CloudLinkGatewayListeningPortInspectors"]);
            }
            set
            {
                if (mSettingsOverride != null) {
                    mSettingsOverride["CloudLinkGatewayListeningPortInspectors"] = value.ToString();
                } else {
                    jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortInspectors = value;
                }
            }
        }

        public static int CloudLinkGatewayListeningPortForecasting
        {
            get
            {
                if (mSettingsOverride == null) {
                    return jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortForecasting;
                }
                // The last port follows the same pattern: parsed on read in override mode,
                // delegated to Settings.Common otherwise.
                return int.Parse(mSettingsOverride["CloudLinkGatewayListeningPortForecasting"]);
            }
            set
            {
                if (mSettingsOverride != null) {
                    mSettingsOverride["CloudLinkGatewayListeningPortForecasting"] = value.ToString();
                } else {
                    jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortForecasting = value;
                }
            }
        }
    }
}
