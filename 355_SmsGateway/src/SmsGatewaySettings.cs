/*
 * Supplies the gateway's settings: the config path is always SmsConfig.xml in the application base
 * directory, while the wait timeout and startup flag come from application settings, defaulting to
 * 30 seconds and false.
 */
using System;

namespace Sms.Gateway
{
    using System.IO;

    public class SmsGatewaySettings : ISmsGatewaySettings
    {
        public string LocalConfigFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SmsConfig.xml"); }
        }

        public TimeSpan ConfigChangeWaitTimeout
        {
            get { return Sms.Gateway.Properties.Settings.Default.SmsGateway_ConfigChangeWaitTimeout; }
        }

        public bool WaitForConfigOnStartup
        {
            get { return Sms.Gateway.Properties.Settings.Default.SmsGateway_WaitForConfigOnStartup; }
        }
    }
}
