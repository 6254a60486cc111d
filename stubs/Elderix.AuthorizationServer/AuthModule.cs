// Stand-in for the authorization server host's module contract and its start-up, which holds the
// loaded user store. The host is a sign-in service and is not rebuilt here: no module is loaded, so
// UserStore stays null and every lookup through it refuses.
using System.Collections.Generic;
using System.Security.Claims;

namespace Elderix.AuthorizationServer.AuthModule
{
    public interface IAuthModule
    {
        object FindByName(string userName);
        object FindById(string userId);
        void UpdateUserFromClaims(string userId, IEnumerable<Claim> claims);
    }
}

namespace Elderix.AuthorizationServer
{
    using Elderix.AuthorizationServer.AuthModule;

    public static class Startup
    {
        /// <summary>The host's loaded user store module: none, as the sign-in host is not here.</summary>
        public static IAuthModule UserStore { get { return null; } }
    }
}
