/*
 * Sets a claim on a ClaimsIdentity by removing the first existing claim of the same type, if any,
 * and then adding the new one. Further duplicates of that type stay.
 */
using System.Security.Claims;
using System.Linq;

namespace Elderix.AuthorizationServer.Infrastructure
{
    public static class AuthExtensions
    {
        public static void AddOrUpdateClaim(this ClaimsIdentity identity, Claim claim)
        {
            var currentClaim = identity.Claims.FirstOrDefault(c => c.Type == claim.Type);

            if (currentClaim != null)
            {
                identity.RemoveClaim(currentClaim);
            }

            identity.AddClaim(claim);
        }
    }
}
