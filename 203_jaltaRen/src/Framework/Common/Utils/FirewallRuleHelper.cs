using System;
using jaltaRen.Framework.Common.Logging;
using NetFwTypeLib;

namespace jaltaRen.Framework.Common.Utils
{
    /// <summary>
    /// Inbound allow rules in the Windows firewall (the HNetCfg COM objects), for a service, an
    /// application or a bare port range; a rule of the same name is replaced. Where the firewall
    /// objects can't be made, the Get methods throw and the Add methods log and answer false.
    /// </summary>
    public static class FirewallRuleHelper
    {
        public static INetFwMgr GetFirewallManager()
        {
            return (INetFwMgr)Create("HNetCfg.FwMgr");
        }

        public static INetFwPolicy2 GetINetManager()
        {
            return (INetFwPolicy2)Create("HNetCfg.FwPolicy2");
        }

        public static INetFwAuthorizedApplication CreateAuthorizedApp()
        {
            return (INetFwAuthorizedApplication)Create("HNetCfg.FwAuthorizedApplication");
        }

        /// <summary>
        /// "domain", "private" and "public" (comma separated) combine; empty or "all" is every profile.
        /// </summary>
        public static NET_FW_PROFILE_TYPE2_ GetProfileType(string profile)
        {
            NET_FW_PROFILE_TYPE2_ result = 0;
            foreach (var name in (profile ?? string.Empty).ToLowerInvariant().Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (name == "domain") result |= NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN;
                else if (name == "private") result |= NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE;
                else if (name == "public") result |= NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC;
                else return NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_ALL;
            }
            return result == 0 ? NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_ALL : result;
        }

        /// <summary>"udp" or "any"; anything else is TCP.</summary>
        public static NET_FW_IP_PROTOCOL_ GetProtocolType(string protocol)
        {
            switch ((protocol ?? string.Empty).Trim().ToLowerInvariant())
            {
                case "udp": return NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP;
                case "any": return NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_ANY;
                default: return NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
            }
        }

        public static bool AddInboundServiceRule(string ruleName, string serviceName, string ports, string description)
        {
            return AddInboundServiceRule(GetINetManager(), ruleName, serviceName, ports, description, GetProfileType(null), GetProtocolType(null));
        }

        public static bool AddInboundServiceRule(INetFwPolicy2 policy, string ruleName, string serviceName, string ports, string description,
            NET_FW_PROFILE_TYPE2_ profile, NET_FW_IP_PROTOCOL_ protocol)
        {
            return AddRule(policy, ruleName, null, serviceName, ports, description, profile, protocol);
        }

        public static bool AddInboundApplicationRule(string ruleName, string applicationPath, string ports, string description)
        {
            return AddInboundApplicationRule(GetINetManager(), ruleName, applicationPath, ports, description, GetProfileType(null), GetProtocolType(null));
        }

        public static bool AddInboundApplicationRule(INetFwPolicy2 policy, string ruleName, string applicationPath, string ports, string description,
            NET_FW_PROFILE_TYPE2_ profile, NET_FW_IP_PROTOCOL_ protocol)
        {
            return AddRule(policy, ruleName, applicationPath, null, ports, description, profile, protocol);
        }

        /// <summary>The rule is named by its description.</summary>
        public static bool AddInboundPortRule(INetFwPolicy2 policy, string ports, string description,
            NET_FW_PROFILE_TYPE2_ profile, NET_FW_IP_PROTOCOL_ protocol)
        {
            return AddRule(policy, description, null, null, ports, description, profile, protocol);
        }

        private static bool AddRule(INetFwPolicy2 policy, string ruleName, string applicationPath, string serviceName, string ports,
            string description, NET_FW_PROFILE_TYPE2_ profile, NET_FW_IP_PROTOCOL_ protocol)
        {
            try
            {
                var rule = (INetFwRule2)Create("HNetCfg.FWRule");
                rule.Name = ruleName;
                rule.Description = description;
                if (!string.IsNullOrEmpty(applicationPath)) rule.ApplicationName = applicationPath;
                if (!string.IsNullOrEmpty(serviceName)) rule.serviceName = serviceName;
                rule.Protocol = (int)protocol;
                if (!string.IsNullOrEmpty(ports) && protocol != NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_ANY) rule.LocalPorts = ports;
                rule.Profiles = (int)profile;
                rule.Enabled = true;

                policy.Rules.Remove(ruleName);
                policy.Rules.Add(rule);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Unable to add firewall rule {0}: {1}", ruleName, ex);
                return false;
            }
        }

        private static object Create(string progId)
        {
            return Activator.CreateInstance(Type.GetTypeFromProgID(progId, true));
        }
    }
}
