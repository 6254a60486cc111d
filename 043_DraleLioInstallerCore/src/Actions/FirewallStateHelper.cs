using System.Collections.Generic;
using NetFwTypeLib;
using jaltaRen.Framework.Common.Utils;

namespace DraleLio.Installer.Core.Actions
{
    /// <summary>
    /// Turns the Windows firewall on for the firewall tasks and puts back what it was: Initialize
    /// records whether each profile (domain, private, public) is on, SetStateEnabled switches them
    /// all on, and RestorePreviousState sets each back as recorded. The profiles are read through the
    /// policy object; the older firewall manager is taken for the callers' form only.
    /// </summary>
    public class FirewallStateHelper
    {
        private static readonly NET_FW_PROFILE_TYPE2_[] mProfiles =
        {
            NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN,
            NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE,
            NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC
        };

        private readonly INetFwPolicy2 mPolicyManager;
        private readonly Dictionary<NET_FW_PROFILE_TYPE2_, bool> mPreviousState = new Dictionary<NET_FW_PROFILE_TYPE2_, bool>();

        public FirewallStateHelper()
            : this(FirewallRuleHelper.GetFirewallManager(), FirewallRuleHelper.GetINetManager())
        {
        }

        public FirewallStateHelper(INetFwMgr firewallManager, INetFwPolicy2 policyManager)
        {
            mPolicyManager = policyManager;
        }

        public void Initialize()
        {
            mPreviousState.Clear();
            foreach (var profile in mProfiles)
            {
                mPreviousState[profile] = mPolicyManager[profile];
            }
        }

        public void SetStateEnabled()
        {
            foreach (var profile in mProfiles)
            {
                mPolicyManager[profile] = true;
            }
        }

        public void RestorePreviousState()
        {
            foreach (var state in mPreviousState)
            {
                mPolicyManager[state.Key] = state.Value;
            }
        }
    }
}
