/*
 * Reads SIP-related options from the application's Settings.Default and applies fallbacks.
 * SpecialDeviceDNs splits a comma-delimited setting into an array, logging an error and returning
 * an empty array if splitting throws. MaxSipEventsThreadWorker replaces out-of-range or unreadable
 * values with a default.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Properties;

namespace jaltaRen.Framework.ContactCenterManagement
{ 
    public static class DraleLioSipSettings
    {    
        private static string mSpecialDeviceDNs = string.Empty;

        
        public static string[] SpecialDeviceDNs 
        {
            get
            {
                string[] retVal = new string[0];
                // When IsUnitTest is true, the settings store is skipped and mSpecialDeviceDNs
                // keeps its current value, which starts empty.
                if (!IsUnitTest) 
                {
                    mSpecialDeviceDNs = Settings.Default.SpecialDeviceDNs;
                }
                
                try
                {
                    // An empty string splits into a one-element array holding "", not an empty
                    // array. For example, "a,b" gives {"a","b"}.
                    retVal = mSpecialDeviceDNs.Split(',');
                }
                catch (System.Exception)
                {
                    Logger.Log(Level.ERROR, "Error splitting SpecialDeviceDNs value. Please verify the value is a properly formatted comma delimited string!");
                }
                return retVal;
            }
        }

        public static bool EnableFreeswitchVerboseLogging
        {
            get
            {
                return Settings.Default.EnableFreeswitchVerboseLogging;
            }
        }

        public static int FSRecoveryCmdTimeOutCountThreshold
        {
            get
            {
                return Settings.Default.FSRecoveryCmdTimeOutCountThreshold;
            }
        }

        public static int MaxSipEventsThreadWorker
        {
            get 
            {
                int defaultValue = 120;
                try 
                {
                    int intValue = Settings.Default.MaxSipEventsThreadWorker;
                    // Only values from 1 through 500 pass. For example, 0 or 600 returns 120, and
                    // so does a read that throws.
                    if (intValue <= 0 || intValue > 500)
                            return defaultValue;
                    return Settings.Default.MaxSipEventsThreadWorker;
                }
                catch (Exception)
                {
                    return defaultValue;
                }
            }
        }

        public static bool IsUnitTest = false;

    }    
}
