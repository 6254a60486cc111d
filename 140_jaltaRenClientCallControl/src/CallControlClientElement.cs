/*
 * Maps the "client" element of the call control configuration: the required provider type name, a
 * logging switch, the provider timeout and the button action interval, each read and written
 * through the base element's property bag.
 */
using System.Configuration;


namespace jaltaRen.Client.CallControl
{
    public class CallControlClientElement : ConfigurationElement 
    {
        [ConfigurationProperty("type", IsRequired = true)]
        public string ClientType { get { return (string)base["type"]; } set { base["type"] = value; } }

        [ConfigurationProperty("LoggingEnabled", DefaultValue = false)]
        public bool LoggingEnabled { get { return (bool)base["LoggingEnabled"]; } set { base["LoggingEnabled"] = value; } }

        /// <summary>
        /// Read by CallControlClient, which raises any value below 5 to 5.
        /// </summary>
        [ConfigurationProperty("DefaultTimeoutLengthSecs", DefaultValue = 30)]
        public int DefaultTimeoutLengthSecs { get { return (int)base["DefaultTimeoutLengthSecs"]; } set { base["DefaultTimeoutLengthSecs"] = value; } }

        /// <summary>
        /// CallControlClient replaces any value outside 10..3600 with 5.0.
        /// </summary>
        [ConfigurationProperty("btnActionTimerLengthSecs", DefaultValue = 90)]
        public int btnActionTimerLengthSecs { get { return (int)base["btnActionTimerLengthSecs"]; } set { base["btnActionTimerLengthSecs"] = value; } }


    }
   
}
