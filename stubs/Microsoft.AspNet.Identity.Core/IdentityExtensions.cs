// Stand-in for ASP.NET Identity 2 (Microsoft.AspNet.Identity): the claims helper that the Web API
// services (091, 282) use to read a signed-in user's claims.
using System.Security.Claims;

namespace Microsoft.AspNet.Identity
{
    public static class IdentityExtensions
    {
        /// <summary>The value of the identity's first claim of this type, or null.</summary>
        public static string FindFirstValue(this ClaimsIdentity identity, string claimType)
        {
            return identity?.FindFirst(claimType)?.Value;
        }
    }
}
