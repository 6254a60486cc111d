/*
 * Interface returning a configuration value as a string for a string key.
 */
using System;

namespace jaltaRen.Services.EnterpriseServer
{
    public interface ConfigurationSource
    {
        String GetValue(String key);
    }
}
