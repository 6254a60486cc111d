// The switch's ACL file (autoload_configs/acl.conf.xml), which the event socket configuration
// adds its allowed IPs to; written from its callers.
using System.IO;

namespace Elderix.FreeSwitch_Provisioner.Configuration
{
    public static class AclConfiguration
    {
        public static string GetAclFile()
        {
            return Path.Combine(Path.Combine(SettingsWrapper.ConferenceFolder, SettingsWrapper.AutoLoadFolder), SettingsWrapper.AclConfFile);
        }
    }
}
