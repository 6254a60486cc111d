/*
 * Read-only settings for the local config file path and how long to wait for config.
 */
using System;

namespace Sms.Gateway
{
    public interface ISmsGatewaySettings
    {
        string LocalConfigFilePath { get; }
        TimeSpan ConfigChangeWaitTimeout { get; }
        bool WaitForConfigOnStartup { get; }
    }
}
