using System;
using System.Collections.Generic;

namespace jaltaRen.Framework.Common.Security
{
    /// <summary>
    /// Reads the claims of an authorization server token (claim type URI to value): GetClaim gives
    /// a claim's value, or null when the token lacks it; ClaimMatches tells whether the claim holds
    /// the given value, compared without regard to case.
    /// </summary>
    public static class ClaimTypesElderix
    {
        public static string GetClaim(IDictionary<string, string> aClaims, string aClaimType)
        {
            string value;
            return aClaims.TryGetValue(aClaimType, out value) ? value : null;
        }

        public static bool ClaimMatches(IDictionary<string, string> aClaims, string aClaimType, string aValue)
        {
            return string.Equals(GetClaim(aClaims, aClaimType), aValue, StringComparison.OrdinalIgnoreCase);
        }
    }
}
